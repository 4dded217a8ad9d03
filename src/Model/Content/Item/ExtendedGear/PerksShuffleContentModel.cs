/*
 * Resolves a gear's shuffle configuration from its proto message. The listed perk ids become perk
 * models drawn from the given perks, and the listed shuffle ids become shuffle options. RandomPerk
 * then picks uniformly among the resolved perks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Item.ExtendedGear
{
    /// <summary>
    /// Model for perks shuffling of certain ExtendedGear
    /// </summary>
    public class PerksShuffleContentModel
    {
        readonly List<ExtendedGearPerkContentModel> availablePerks;

        public PerksShuffleContentModel(PerksShuffleMsg msg, IEnumerable<ExtendedGearPerkContentModel> perks, 
                                        IDictionary<string, ExtendedGearShuffleContentModel> shuffles)
        {
            // Each id is matched by a linear search over perks, and First throws
            // InvalidOperationException when no perk matches. A repeated id appears twice in the
            // list, which doubles its chance in RandomPerk.
            availablePerks = msg.perks.ConvertAll (p => { return perks.First (p2 => { return p2.Id == p; }); } );
            Shuffles = msg.shuffles.ConvertAll(id => shuffles[id]);
        }

        public List<ExtendedGearShuffleContentModel> Shuffles { get; }

        public ExtendedGearPerkContentModel RandomPerk()
        {
            return availablePerks[UnityEngine.Random.Range(0, availablePerks.Count)];
        }
    }
}
