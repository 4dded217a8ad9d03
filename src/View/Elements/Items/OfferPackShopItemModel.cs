using Assets.Code.Model;
using Assets.Code.Model.Content.Price;

namespace Assets.Code.View.Elements.Items
{
	/// <summary>
	/// An offer pack bought in the shop for in-game resources; the server knows it by the pack's id.
	/// </summary>
	public class OfferPackShopItemModel : IShopItem
	{
		private readonly OfferPackModel offerPack;

		public OfferPackShopItemModel(OfferPackModel offerPack)
		{
			this.offerPack = offerPack;
		}

		public string Id
		{
			get { return offerPack.Id; }
		}

		public PriceContentModel Price
		{
			get { return offerPack.Price; }
		}

		/// <summary>
		/// A pack that has a price, in money or in in-game resources.
		/// </summary>
		public bool IsBuyable
		{
			get { return offerPack.UseInAppPrice || offerPack.Price != null; }
		}
	}
}
