using Assets.Code.Enums;
using System;

namespace Assets.Code.Model.Content.Item.Lure
{
    /// <summary>
    /// Represents amount of one lure type.
    /// Provides comparer, that will compare the lures by their rarity.
    /// </summary>
    public class LureAmountContentModel : IComparable<LureAmountContentModel>
    {
        /// <summary>
        /// Lure model that represents specific type of lure
        /// </summary>
        public LureContentModel LureContentModel { get; }

        public LureAmountContentModel(LureContentModel lureContentModel, int amount)
        {
            LureContentModel = lureContentModel;
        }

        /// <summary>
        /// Orders by the numeric values of the LureRarity members. other must not be null.
        /// </summary>
        public int CompareTo(LureAmountContentModel other)
        {
            return LureContentModel.Rarity.CompareTo(other.LureContentModel.Rarity);
        }
    }
}
