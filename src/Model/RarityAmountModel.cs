using Assets.Code.Enums;

namespace Assets.Code.Model
{
    /// <summary>
    /// A number of lure cards of one rarity.
    /// </summary>
    public class RarityAmountModel
    {
        public RarityAmountModel(RarityEnum rarity, int amount)
        {
            Rarity = rarity;
            Amount = amount;
        }

        public RarityEnum Rarity { get; }

        public int Amount { get; }
    }
}
