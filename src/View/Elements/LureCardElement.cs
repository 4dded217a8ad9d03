using System;
using Assets.Code.Enums;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A lure card: the lure's thumbnail and name, its level, the cards held towards the next fusion, and marks for a
	/// lure that can be fused, a new lure and a lure the player can fish with. A tap on the card is reported.
	/// </summary>
	public class LureCardElement : UpdatableElement<LureModel>
	{
		public enum EnclosingWindowType
		{
			DEFAULT
		}

		private static readonly int FUSION_TRIGGER = Animator.StringToHash("fusion");

		public event Action<LureCardElement> onCardClickedEvent;

		[SerializeField] private LureCardThumbnailElementInjector thumbnail;
		[SerializeField] private TextContent nameText;
		[SerializeField] private LevelPanel level;
		[SerializeField] private TextContent amountText;
		[SerializeField] private ToggleStateSwitch upgradeableStateSwitch;
		[SerializeField] private ToggleStateSwitch newStateSwitch;
		[SerializeField] private ToggleStateSwitch activeStateSwitch;
		[SerializeField] private ShowTutorialStateSwitch tutorialStateSwitch;
		[SerializeField] private Animator animator;
		[SerializeField] private Button button;

		private bool showNew;
		private bool forcedActive;
		private int? forcedAmount;
		private bool forcedAmountFixed;
		private bool upgradeableFromForcedAmount;

		/// <summary>
		/// The window the card's prefab sits in, set by its injector; nothing in the project reads it yet.
		/// </summary>
		public EnclosingWindowType WindowType { get; set; }

		void Awake()
		{
			button.clicked += OnButtonClicked;
		}

		/// <summary>
		/// Whether a new lure shows its new mark.
		/// </summary>
		public void SetupShowNew(bool showNew)
		{
			this.showNew = showNew;
			if (model != null)
			{
				newStateSwitch.Switch(showNew && model.IsNew);
			}
		}

		/// <summary>
		/// The card shows as one the player can fish with, whatever its lure says.
		/// </summary>
		public void ForceActive()
		{
			forcedActive = true;
			activeStateSwitch.Switch(true);
		}

		/// <summary>
		/// Shows amount as the cards held instead of the lure's. With checkUpgradeable the fusion mark follows that
		/// amount too; a fixed amount stays when the lure changes, otherwise the next change shows the lure's again.
		/// </summary>
		public void ForceAmount(int amount, bool checkUpgradeable, bool fixAmount)
		{
			forcedAmount = amount;
			forcedAmountFixed = fixAmount;
			upgradeableFromForcedAmount = checkUpgradeable;
			ShowAmount();
		}

		public void ShowTutorial()
		{
			tutorialStateSwitch.Switch(ShowTutorialStateSwitch.State.ON);
		}

		public void ShowFusionAnimation()
		{
			animator.SetTrigger(FUSION_TRIGGER);
		}

		/// <summary>
		/// Asks the window holding the card to show the lure in detail.
		/// </summary>
		public void ShowDetailWindow()
		{
			GetComponentInParent<Window>().OnLureInfo(model);
		}

		protected override void OnModelUpdated()
		{
			thumbnail.Component.Setup(model.Content);
			nameText.Text = model.NameText;
			level.Setup(model.ShowLevel, model.MaxLevel, model.Rarity);
			newStateSwitch.Switch(showNew && model.IsNew);
			activeStateSwitch.Switch(forcedActive || model.IsAvailable);
			if (!forcedAmountFixed)
			{
				forcedAmount = null;
			}
			ShowAmount();
		}

		/// <summary>
		/// The cards held over the cards the next fusion needs, e.g. "3/5"; at the last level only the cards held.
		/// </summary>
		private void ShowAmount()
		{
			int amount = forcedAmount ?? model.Amount;
			UpgradeableStatus status = model.UpgradeableStatus;
			if (status == UpgradeableStatus.MAX_LEVEL)
			{
				amountText.Text = amount.ToString();
				upgradeableStateSwitch.Switch(false);
				return;
			}
			int needed = model.NextUpgrade.FusionQuantity;
			amountText.Text = amount + "/" + needed;
			upgradeableStateSwitch.Switch(forcedAmount.HasValue && upgradeableFromForcedAmount ? amount >= needed : status == UpgradeableStatus.UPGRADEABLE);
		}

		private void OnButtonClicked(Button b)
		{
			if (onCardClickedEvent != null)
			{
				onCardClickedEvent(this);
			}
		}
	}
}
