using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Equipement;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The preview of an extended gear perk: the perk's icon and name, or the empty look when the slot has no perk.
	/// </summary>
	public class ExtendedGearPerksPreviewElement : SetupableElement<BasePerkModel>
	{
		[SerializeField] private ToggleStateSwitch hasPerkStateSwitch;
		[SerializeField] private AssetBundleSpriteQuadContent icon;
		[SerializeField] private LockitTextContent perkName;

		protected override void OnModelChanged()
		{
			hasPerkStateSwitch.Switch(model.HasPerk);
			if (model.HasPerk)
			{
				icon.AssetBundleEntryModel = model.PerkModel.Icon;
				perkName.Text = model.PerkModel.TranslationId;
			}
		}
	}
}
