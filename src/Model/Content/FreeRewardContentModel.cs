/*
 * Adds a maximum amount to a translatable item identified by the free reward's id and translation
 * id.
 */
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Proto.Content;


namespace Assets.Code.Model.Content
{
    public class FreeRewardContentModel : TranslatableItemContentModel
    {
        public int MaxAmount { get; private set; }

        public FreeRewardContentModel(FreeRewardMsg freeReward)
            : base(freeReward.id, freeReward.translationId)
        {
            MaxAmount = freeReward.maxAmount;
        }
    }
}
