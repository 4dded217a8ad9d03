using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Buffs
{
	/// <summary>
	/// A large buff slot: the buff's icon, how many the player has, its modifier and whether the
	/// equipment holds it.
	/// </summary>
	public class BigBuffSlot : MonoBehaviour, ISetupable<BuffModel, EquipmentModel>
	{
		[SerializeField] private AssetBundleSpriteQuadContent icon;
		[SerializeField] private TextContent amountText;
		[SerializeField] private TextContent modifierText;
		[SerializeField] private ToggleStateSwitch equippedStateSwitch;

		public void Setup(BuffModel buff, EquipmentModel equipment)
		{
			icon.AssetBundleEntryModel = buff.SmallIcon;
			amountText.Text = buff.Amount.ToString();
			modifierText.Text = buff.ModifierText;
			equippedStateSwitch.Switch(equipment.HasBuffForType(buff.Type) && equipment.GetBuffForType(buff.Type).Id == buff.Id);
		}
	}
}
