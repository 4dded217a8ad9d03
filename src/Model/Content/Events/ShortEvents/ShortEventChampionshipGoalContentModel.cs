/*
 * A championship goal exposes the same placement placeholders as the challenge goal, built from a
 * championship goal message on top of the base goal.
 */
using System.Collections.Generic;
using System.Globalization;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
    public class ShortEventChampionshipGoalContentModel : ShortEventGoalContentModel
    {
        public ShortEventChampionshipGoalContentModel(string targetId, string targetType,
            EventChampionshipGoalMsg proto, List<EventConditionMsg> conditions)
            : base(proto.id, targetId, targetType, proto.translationId, proto.points, proto.limit, conditions)
        {
            var place = new MinMaxModel(proto.place);

            // The "min-max" text uses each bound's default ToString, while the two placeholders
            // below force invariant culture.
            transformer.Add("{eg_place}", () => place.Min + "-" + place.Max);
            transformer.Add("{eg_place.min}", () => place.Min.ToString(CultureInfo.InvariantCulture));
            transformer.Add("{eg_place.max}", () => place.Max.ToString(CultureInfo.InvariantCulture));
        }
    }
}
