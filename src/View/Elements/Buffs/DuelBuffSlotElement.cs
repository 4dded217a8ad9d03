using Assets.Code.Gui;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Buffs
{
	/// <summary>
	/// A buff slot of the duel screen: the buff's icon, how many the player has and whether it is
	/// equipped. A tap opens its minimenu (the one placed at the slot's minimenu position), whose
	/// buttons buy the buff or equip or unequip it.
	/// </summary>
	public class DuelBuffSlotElement : MonoBehaviour, ISetupable<BuffModel, EquipmentModel>
	{
		public enum MinimenuPosition
		{
			LEFT,
			CENTER,
			RIGHT
		}

		public OrderedDelegate<BuffModel> buffBought = new OrderedDelegate<BuffModel>();
		public OrderedDelegate<BuffModel> buffEquiped = new OrderedDelegate<BuffModel>();
		public OrderedDelegate<BuffModel> buffUnequiped = new OrderedDelegate<BuffModel>();

		[SerializeField] private AssetBundleSpriteQuadContent icon;
		[SerializeField] private TextContent amountText;
		[SerializeField] private ToggleStateSwitch equippedStateSwitch;
		[SerializeField] private Button slotButton;
		[SerializeField] private Button buyButton;
		[SerializeField] private Button equipButton;
		/// <summary>
		/// One minimenu per position, in the order of MinimenuPosition.
		/// </summary>
		[SerializeField] private GameObject[] minimenus;

		private MinimenuPosition minimenuPosition = MinimenuPosition.CENTER;
		private BuffModel buff;
		private bool equipped;

		private void Awake()
		{
			slotButton.clicked += b => SetMinimenuOpen(!Minimenu.activeSelf);
			buyButton.clicked += b => OnMinimenuButton(buffBought);
			equipButton.clicked += b => OnMinimenuButton(equipped ? buffUnequiped : buffEquiped);
		}

		public void SetMinimenuPosition(MinimenuPosition position)
		{
			SetMinimenuOpen(false);
			minimenuPosition = position;
		}

		public void Setup(BuffModel buff, EquipmentModel equipment)
		{
			this.buff = buff;
			equipped = equipment.HasBuffForType(buff.Type) && equipment.GetBuffForType(buff.Type).Id == buff.Id;
			icon.AssetBundleEntryModel = buff.SmallIcon;
			amountText.Text = buff.Amount.ToString();
			equippedStateSwitch.Switch(equipped);
			SetMinimenuOpen(false);
		}

		private GameObject Minimenu
		{
			get { return minimenus[(int)minimenuPosition]; }
		}

		private void SetMinimenuOpen(bool open)
		{
			foreach (var minimenu in minimenus)
				minimenu.SetActive(false);
			Minimenu.SetActive(open);
		}

		private void OnMinimenuButton(OrderedDelegate<BuffModel> action)
		{
			SetMinimenuOpen(false);
			action.Invoke(buff);
		}
	}
}
