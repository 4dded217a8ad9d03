/*
 * Specializes a short event goal for perk goals. It registers a {eg_perk} placeholder that is
 * replaced with the localized perk name when text is translated.
 */
using Assets.Code.Model.Proto.Content;
using System.Collections.Generic;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
    public class ShortEventPerkGoalContentModel : ShortEventGoalContentModel
    {
        public ShortEventPerkGoalContentModel(string targetId, string targetType, EventPerkGoalMsg proto, List<EventConditionMsg> conditions) : base(proto.id, targetId, targetType, proto.translationId, proto.points, proto.limit, conditions)
        {
            string id = proto.perkId;
            if (IfContentItemId(id))
            {
                // The lambda reads content and the perk only when the text is transformed, so
                // content must be set by then.
                transformer.Add("{eg_perk}", () => Utils.Lockit.GetLockit(content.GetExtendedGearPerk(id).TranslationId));
            }
        }
    }
}
