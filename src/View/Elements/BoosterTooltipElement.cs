/*
 * Fills a booster tooltip with per-rarity cards and a total card count, either directly through
 * Setup or from the tooltip's model when it changes. It raises shown and hidden around the show
 * and hide transitions.
 */
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Content.Item.Booster;
using Assets.Code.Model.Player;
using Dallato;
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class BoosterTooltipElement : TemplatedTooltipElement<BoosterParamsContentModel>
	{
		public event Action shown;

		public event Action hidden;

		[SerializeField]
		private List<BoosterCardInsideElementInjector> rarityCards;
		[SerializeField]
		private RewardAmountTextContent allCardsAmountText;
		[SerializeField]
		private ElementVisibilityStateSwitch premiumBoosterStateSwitch;
		[SerializeField]
		private ToggleStateSwitch flipStateSwitch;
		[SerializeField]
		private PackLayout cardsPackLayout;

		private int taskId;

		/// <summary>
		/// Unlike the model path, this also sets the premium marker from the argument and
		/// revalidates the card layout.
		/// </summary>
		public void Setup(BoosterModel booster, bool isPremiumBooster)
		{
			rarityCards.ForEach(delegate(BoosterCardInsideElementInjector r)
			{
				r.Setup(booster);
			});
			allCardsAmountText.SetAmount(booster.LureCardsAmount);
			premiumBoosterStateSwitch.Visible = isPremiumBooster;
			cardsPackLayout.Revalidate();
		}

		public void SetupFlip(bool flip)
		{
			flipStateSwitch.Switch(flip);
		}

		protected override void OnModelChanged()
		{
			// The typed params model is preferred; when it is null the model is tried as a
			// BoosterModel, and if that is null too the cards keep their current contents.
			if (Model != null)
			{
				rarityCards.ForEach(delegate(BoosterCardInsideElementInjector r)
				{
					r.Setup(Model);
				});
				allCardsAmountText.SetAmount(Model.LureCardsAmount);
			}
			else
			{
				BoosterModel modelAs = GetModel<BoosterModel>();
				if (modelAs != null)
				{
					rarityCards.ForEach(delegate(BoosterCardInsideElementInjector r)
					{
						r.Setup(modelAs);
					});
					allCardsAmountText.SetAmount(modelAs.LureCardsAmount);
				}
			}
			// The premium marker is read from the model as a bool and is hidden when no value is
			// available.
			premiumBoosterStateSwitch.Visible = GetModelWithDefaultValue(false);
		}

		protected override void OnShowStarted()
		{
			base.OnShowStarted();
			if (this.shown != null)
			{
				this.shown();
			}
		}

		protected override void OnHideFinished()
		{
			base.OnHideFinished();
			if (this.hidden != null)
			{
				this.hidden();
			}
		}

		private void NotifyHidden()
		{
			if (this.hidden != null)
			{
				this.hidden();
			}
		}
	}
}
