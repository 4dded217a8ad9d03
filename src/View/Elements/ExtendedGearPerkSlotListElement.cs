using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Equipement;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A perk of an extended gear in a list of its slots: the perk's icon and name, or the empty look when the slot has no perk.
	/// </summary>
	public class ExtendedGearPerkSlotListElement : SetupableElement<BasePerkModel>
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
