/*
 * Holds one perk shuffle option read from its proto message: an amount, a flag for being free when
 * empty, and the message price wrapped in a price content model.
 */
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Item.ExtendedGear {
	public class ExtendedGearShuffleContentModel : ItemContentModel {
		public ExtendedGearShuffleContentModel(ExtendedGearShuffleMsg msg) : base(msg.id) {
			Amount = msg.amount;
			FreeIfEmpty = msg.freeIfEmpty;
			ShufflePrice = new PriceContentModel(msg.price);
		}

		public int Amount { get; private set; }
		public bool FreeIfEmpty { get; private set; }
		public PriceContentModel ShufflePrice { get; private set; }
	}
}
