using System;
using Assets.Code.Enums;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Duels
{
    /// <summary>
    /// How many lures of one rarity a clan member may ask the clan for.
    /// </summary>
    public class ClanLureRequestLimitContentModel
    {
        public ClanLureRequestLimitContentModel(ClanLureRequestLimitMsg msg)
        {
            // The rarity must name a LureRarity member exactly.
            Rarity = (LureRarity) Enum.Parse(typeof(LureRarity), msg.rarity);
            RequestAmount = msg.requestAmount;
        }

        public LureRarity Rarity { get; }

        public int RequestAmount { get; }
    }
}
