/*
 * A challenge goal adds a placement range from its message to the base goal's description
 * placeholders. {eg_place} renders as "min-max", for example "1-3".
 */
using System.Collections.Generic;
using System.Globalization;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
    public class ShortEventChallengeGoalContentModel : ShortEventGoalContentModel
    {
        public ShortEventChallengeGoalContentModel(string targetId, string targetType, EventChallengeGoalMsg proto, List<EventConditionMsg> conditions) 
            : base(proto.id, targetId, targetType, proto.translationId, proto.points, proto.limit, conditions)
        {
            var place = new MinMaxModel(proto.place);

            // The lambdas capture place, so the values are turned into text only when the
            // description is translated.
            transformer.Add("{eg_place}", () => place.Min + "-" + place.Max);
            transformer.Add("{eg_place.min}", () => place.Min.ToString(CultureInfo.InvariantCulture));
            transformer.Add("{eg_place.max}", () => place.Max.ToString(CultureInfo.InvariantCulture));
        }
    }
}
