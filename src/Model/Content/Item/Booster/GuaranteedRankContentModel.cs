/*
 * Holds the minimum number of cards of one rarity that a lure group guarantees, converting the
 * message rank into a RarityEnum.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;

namespace Assets.Code.Model.Content.Item.Booster
{
    public class GuaranteedRankContentModel
    {
        public GuaranteedRankContentModel(GuaranteedRankMsg guaranteedRankMsg)
        {
            Rarity = guaranteedRankMsg.rank.ToContentModel();
            AtLeast = guaranteedRankMsg.amount;
        }

        public RarityEnum Rarity { get; private set; }
        public int AtLeast { get; private set; }
    }
}
