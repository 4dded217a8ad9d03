/*
 * Wraps the in-game redraw price from its proto message in a price content model, keyed by the
 * message id.
 */
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Item.Gear {
	public class PropertyRedrawPriceContentModel : ItemContentModel {
		public PropertyRedrawPriceContentModel(PropertyRedrawPriceMsg msg) : base(msg.id) {
			RedrawPrice = new PriceContentModel(msg.inGamePrice);
		}

		private PriceContentModel prices;
		public PriceContentModel RedrawPrice { get; private set; }
	}
}
