/*
 * Maps a rod modifier id to the icon asset entry created from its proto message.
 */
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Item.Gear
{
    public class RodModificatorIconContentModel : ItemContentModel {
		public RodModificatorIconContentModel(RodModificatorIconMsg msg) : base(msg.id) {
			ModificatorIcon = AssetBundleEntryModel.Create(msg.modificatorIcon);
		}

		public AssetBundleEntryModel ModificatorIcon { get; private set; }
	}
}
