using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Content.Reward;

namespace Assets.Code.Model
{
    /// <summary>
    /// A shop bundle as the player is offered it: its content, and whether the player can still buy it.
    /// </summary>
    public class ShopBundleModel
    {
        private readonly ShopBundleContentModel content;

        public ShopBundleModel(ShopBundleContentModel content, bool canBeBought)
        {
            this.content = content;
            CanBeBought = canBeBought;
        }

        public bool CanBeBought { get; }

        public bool UseInAppPrice => content.UseInAppPrice;

        public InAppPriceModel InAppPrice => content.InAppPrice;

        public PriceContentModel Price => content.Price;

        public RewardContentModel Reward => content.Reward;
    }
}
