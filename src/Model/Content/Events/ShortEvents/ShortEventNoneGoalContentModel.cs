/*
 * A goal without a target value. It passes the none-goal message's id, key, points and limit to
 * the base goal and adds only the base placeholders and conditions.
 */
using System.Collections.Generic;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
    public class ShortEventNoneGoalContentModel : ShortEventGoalContentModel
    {  
        public ShortEventNoneGoalContentModel(string targetId, string targetType, EventNoneGoalMsg proto, List<EventConditionMsg> conditions) 
            : base(proto.id, targetId, targetType, proto.translationId, proto.points, proto.limit, conditions)
        {}
    }
}
