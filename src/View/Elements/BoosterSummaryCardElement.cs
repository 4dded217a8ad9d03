/*
 * Renders one claimed reward as a rod card, a lure card or a generic pack element, chosen by the
 * runtime type of its model. While a model with a lure is attached, the card listens to that
 * lure's update event, so the card and its upgrade button redraw when the lure changes. Rod card
 * clicks are forwarded through rodClicked, and the upgrade button calls the lure card's
 * ShowDetailWindow.
 */
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using Dallato;
using System;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class BoosterSummaryCardElement : SetupableElement<ClaimableRewardItemModel>
	{
		public OrderedDelegate<LureModel> upgradeClicked = new OrderedDelegate<LureModel>();

		[SerializeField]
		private LureCardInjector lureCard;
		[SerializeField]
		private RodInfoElementInjector rodCard;
		[SerializeField]
		private TextContent gainedAmountText;
		[SerializeField]
		private BoosterElementCardStateSwitch elementStateSwitch;
		[SerializeField]
		private PackElement packElement;
		[SerializeField]
		private PriceButtonInjector upgradeButton;

		public event Action<RodModel> rodClicked;

		/// <summary>
		/// Non-null only when the model is the lure-typed generic subclass.
		/// </summary>
		private ClaimableRewardItemModel<LureModel> lure
		{
			get
			{
				return model as ClaimableRewardItemModel<LureModel>;
			}
		}

		private ClaimableRewardItemModel<RodModel> rod
		{
			get
			{
				return model as ClaimableRewardItemModel<RodModel>;
			}
		}

		public void AnimateFusion()
		{
			lureCard.Component.ShowFusionAnimation();
		}

		/// <summary>
		/// Wiring is done once in Awake, so the serialized lure card, rod card and upgrade button
		/// must be assigned before the object wakes.
		/// </summary>
		private void Awake()
		{
			upgradeButton.clicked += lureCard.Component.ShowDetailWindow;
			rodCard.Component.clicked += OnRodCardClicked;
		}

		protected override void OnModelChanged()
		{
			// Rod is checked before lure; anything that is neither falls through to the generic
			// reward view.
			if (rod != null)
			{
				elementStateSwitch.Switch(BoosterElementCardStateSwitch.State.ROD_CARD);
				rodCard.Component.Setup(rod.Item);
			}
			else if (lure != null)
			{
				elementStateSwitch.Switch(BoosterElementCardStateSwitch.State.LURE_CARD);
				lureCard.Component.Setup(lure.Item);
			}
			else
			{
				elementStateSwitch.Switch(BoosterElementCardStateSwitch.State.REWARD);
				packElement.Setup(model);
			}
			UpdateUpgradeButton();
		}

		public void SetupAmount(int amount, bool fixAmount)
		{
			lureCard.Component.ForceAmount(amount, false, fixAmount);
		}

		public void SetupGainedAmount(int amount)
		{
			gainedAmountText.Text = Lockit.Values.GetMultiplyText(amount);
		}

		private void UpdateUpgradeButton()
		{
			// The button only shows for a lure that can be upgraded; rods and generic rewards always
			// hide it.
			if (lure != null && lure.Item.UpgradeableStatus == Enums.UpgradeableStatus.UPGRADEABLE)
			{
				upgradeButton.gameObject.SetActive(true);
				upgradeButton.Component.Setup(lure.Item.NextUpgrade.UpgradePrice.DefaultPrice);
				return;
			}
			upgradeButton.gameObject.SetActive(false);
		}

		protected override void OnAttach(ClaimableRewardItemModel model)
		{
			base.OnAttach(model);
			// Models without a lure get no subscription; OnDetach removes the same handler, so a
			// reused element does not keep refreshing for an old lure.
			if (model.Lure != null)
			{
				model.Lure.update += OnModelChanged;
			}
		}

		protected override void OnDetach(ClaimableRewardItemModel model)
		{
			base.OnDetach(model);
			if (model.Lure != null)
			{
				model.Lure.update -= OnModelChanged;
			}
		}

		private void OnRodCardClicked(RodModel rod)
		{
			if (this.rodClicked != null)
			{
				this.rodClicked(rod);
			}
		}
	}
}
