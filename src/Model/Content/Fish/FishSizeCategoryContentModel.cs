/*
 * A fish size category whose id, matched case-insensitively, names a FishSize value. StarsCount is
 * that value plus one, so a value of 2 gives three stars.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Proto.Content;
using System;

namespace Assets.Code.Model.Content.Fish
{
    public class FishSizeCategoryContentModel : TranslatableItemContentModel
    {
        public FishSizeCategoryContentModel(FishSizeCategoriesMsg sizeCategory) : base(sizeCategory.id, sizeCategory.translationId)
        {
            FishSize = (FishSize)Enum.Parse(typeof(FishSize), sizeCategory.id, true);
        }

        public FishSize FishSize { get; private set; }

        public Int32 StarsCount { get { return 1 + (Int32) FishSize; } }
    }
}
