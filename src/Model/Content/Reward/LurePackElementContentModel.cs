/*
 * Wraps a lure as a LURE pack element and keeps the lure model. PackIcon is overridden so the
 * element shows the lure's FishIcon instead of the icon handed to the base constructor.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Content.Item.Lure;

namespace Assets.Code.Model.Content.Reward
{
	public class LurePackElementContentModel : PackElementContentModel
	{
		public LurePackElementContentModel(LureContentModel lureModel) : base(lureModel)
		{
			LureContentModel = lureModel;
		}

		public LureContentModel LureContentModel { get; private set; }

		public override PackElementType Type => PackElementType.LURE;

		public override AssetBundleEntryModel PackIcon => LureContentModel.FishIcon;
	}
}
