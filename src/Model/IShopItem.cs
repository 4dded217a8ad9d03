using Assets.Code.Model.Content.Price;

namespace Assets.Code.Model
{
    /// <summary>
    /// Something the shop sells for in-game resources: the server knows it by its id.
    /// </summary>
    public interface IShopItem
    {
        string Id { get; }

        PriceContentModel Price { get; }

        /// <summary>
        /// Whether it can be bought: it has a price to show.
        /// </summary>
        bool IsBuyable { get; }
    }
}
