/*
 * A goal with a numeric target value. The value is always available as {eg_value}, and Level and
 * Streak goals also expose it as {eg_level} or {eg_streak}.
 */
using System.Collections.Generic;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
    public class ShortEventIntGoalContentModel : ShortEventGoalContentModel
    {
        public ShortEventIntGoalContentModel(string targetId, string targetType, ShortEventIntGoalTarget type, 
                                             EventIntGoalMsg proto, List<EventConditionMsg> conditions)
            : base(proto.id, targetId, targetType, proto.translationId, proto.points, proto.limit, conditions)
        {
            // Captured once, so the lambdas return the same text; for example, 5 renders as "5"
            // under both names.
            var result = proto.value;
            switch (type)
            {
                case ShortEventIntGoalTarget.Level:
                    transformer.Add("{eg_level}", () => result.ToString());
                    break;
                case ShortEventIntGoalTarget.Streak:
                    transformer.Add("{eg_streak}", () => result.ToString());
                    break;
            }

            transformer.Add("{eg_value}", () => result.ToString());
        }
    }
}
