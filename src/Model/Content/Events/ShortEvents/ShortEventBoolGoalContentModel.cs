/*
 * A goal that is simply met or not met. It passes the id-goal message's id, key, points and limit
 * to the base goal and adds no placeholders of its own.
 */
using System.Collections.Generic;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
    public class ShortEventBoolGoalContentModel : ShortEventGoalContentModel
    {  
        public ShortEventBoolGoalContentModel(string targetId, string targetType, EventIdGoalMsg proto, List<EventConditionMsg> conditions) 
            : base(proto.id, targetId, targetType, proto.translationId, proto.points, proto.limit, conditions)
        {}
    }
}
