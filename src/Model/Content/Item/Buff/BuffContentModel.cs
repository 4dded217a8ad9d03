/*
 * Copies a buff record from its proto message into read-only properties and converts the proto
 * type enum to the content enum. ModifierText turns the modifier into display text.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;

namespace Assets.Code.Model.Content.Item.Buff {
	public class BuffContentModel : IconItemContentModel {
		public BuffContentModel(BuffMsg proto) : base(proto.id, proto.translationId, proto.smallIconAssetBundleEntry, proto.largeIconAssetBundleEntry) {
			Modifier = proto.modifier;
			Type = proto.type.ToContentModel();
			ModifierTranslationId = proto.modifierTranslationId;
			HintTranslationId = proto.hintTranslationId;
			LockId = proto.lockId;
			AvailableInDuel = proto.availableInDuel;
		}

		public float Modifier { get; private set; }
		public BuffType Type { get; private set; }
		public string ModifierTranslationId { get; private set; }
		public string HintTranslationId { get; private set; }
		public string LockId { get; private set; }
		/// <summary>
		/// The modifier is treated as a fraction and passed as a whole-number percentage, truncated
		/// by the int cast: 0.25 gives 25 as the format argument.
		/// </summary>
		public string ModifierText => Lockit.GetLockit(ModifierTranslationId, (int) (Modifier * 100.0f));
		public bool AvailableInDuel { get; private set; }
	}
}
