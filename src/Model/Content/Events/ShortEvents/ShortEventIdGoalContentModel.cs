/*
 * A goal aimed at one content item, or at any item when the required id is "*". It stores the
 * required id and always adds {id.value}. When the id is concrete, it also adds a name placeholder
 * chosen by the target kind. It then reruns shortcut detection so that the id reaches the
 * shortcut. Name lookups run inside lambdas when the text is translated.
 */
using System.Collections.Generic;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using Lockit = Assets.Code.Utils.Lockit;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
    public class ShortEventIdGoalContentModel : ShortEventGoalContentModel
    {
        private readonly string id;

        public ShortEventIdGoalContentModel(string targetId, string targetType, ShortEventIdGoalTarget type, 
                                            EventIdGoalMsg proto, List<EventConditionMsg> conditions) 
            : base(proto.id, targetId, targetType, proto.translationId, proto.points, proto.limit, conditions)
        {
            id = proto.requiredId;

            // Assigned before the RecogniseShortcut call below; the base constructor's earlier run
            // saw null here.
            RequiredId = proto.requiredId;

            transformer.Add("{id.value}", () => id);

            // The wildcard skips the name placeholders, since there is no single item to look up.
            // Kinds without a case below add only {id.value}.
            if (ShortEventGoalContentModel.IfContentItemId(id))
            {
                switch (type)
                {
                    case ShortEventIdGoalTarget.Booster:
                        // The booster name is upper-cased.
                        transformer.Add("{eg_booster}", () => Utils.Lockit.GetLockit(content.GetBooster(id).TranslationId).ToUpper());
                        break;
                    case ShortEventIdGoalTarget.Fishery:
                        transformer.Add("{eg_fishery}", () => content.GetFishery(id).Name);
                        break;
                    case ShortEventIdGoalTarget.FishRarity:
                        transformer.Add("{eg_rarity}", () => Utils.Lockit.GetLockit(id));
                        break;
                    case ShortEventIdGoalTarget.Fish:
                        transformer.Add("{eg_fish}", () => Lockit.GetLockit(content.GetFish(id).TranslationId));
                        break;
                    case ShortEventIdGoalTarget.Lure:
                        transformer.Add("{eg_lure}", () =>
                        {
                            var l = content.GetLure(id);
                            // A lure is named after its fish if it has one, otherwise after its
                            // fishery.
                            return Lockit.GetLockit(l.Fish != null ? l.Fish.TranslationId : l.Fishery.TranslationId);
                        });
                        break;
                    case ShortEventIdGoalTarget.Buff:
                        transformer.Add("{eg_buff}", () => Utils.Lockit.GetLockit(content.GetBuff(id).TranslationId));
                        break;
                    case ShortEventIdGoalTarget.ExtendedGear:
                        transformer.Add("{eg_gear}", () => Utils.Lockit.GetLockit(content.GetExtendedGear(id).TranslationId));
                        break;
                }
            }

            // Replaces the Shortcut built in the base constructor with one that now includes
            // RequiredId.
            RecogniseShortcut();
        }

        protected override string RequiredId { get; }
    }
}
