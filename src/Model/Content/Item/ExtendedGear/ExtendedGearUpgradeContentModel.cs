/*
 * Builds one gear upgrade from its proto message, scaling the optional bonus fields and resolving
 * its perk ids through the supplied dictionary. The resolved perks decide whether the upgrade has
 * a perk slot and supply the choices for RandomPerk.
 */
using Assets.Code.Utils;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Item.ExtendedGear
{
    public class ExtendedGearUpgradeContentModel : IconItemContentModel
    {
        readonly List<ExtendedGearPerkContentModel> availablePerks;

        public ExtendedGearUpgradeContentModel(ExtendedGearUpgradeMsg message, IDictionary<string, ExtendedGearPerkContentModel> perks)
            : base(message.id, "")
        {
            // A bonus not flagged as specified becomes 0; a specified one is multiplied by 100, so
            // 0.15 becomes 15.
            DamageBonus = message.damageBonusSpecified ? message.damageBonus * 100 : 0;
            ProbabilityBonus = message.probabilityBonusSpecified ? message.probabilityBonus * 100 : 0;
            ProficiencyNeeded = message.profficiencyNeededSpecified ? message.profficiencyNeeded : 0;

            availablePerks = new List<ExtendedGearPerkContentModel>();
            message.perk.ForEach(id =>
            {
                // An unknown perk id is logged and skipped rather than thrown on, so the resolved
                // list can be shorter than the message list.
                if (perks.ContainsKey(id))
                {
                    availablePerks.Add(perks[id]);
                }
                else
                {
                    UnityEngine.Debug.LogError("No: " + id);
                }
            });
        }

        public float DamageBonus { get; }
        public float ProbabilityBonus { get; }
        public int ProficiencyNeeded { get; }

        public bool HasPerkSlot => availablePerks.Count > 0;
        public ExtendedGearPerkContentModel RandomPerk()
        {
            // Unity's integer Random.Range excludes its upper bound, so each perk from index 0 to
            // Count - 1 has an equal chance.
            return availablePerks[UnityEngine.Random.Range(0, availablePerks.Count)];
        }
    }
}
