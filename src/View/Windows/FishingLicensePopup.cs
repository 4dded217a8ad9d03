/*
 * Compares the regular and premium versions of a fishing license item. Setup fills the buy button
 * with the premium upgrade's default price, along with the title and the fishery cards. It also
 * fills two value columns, taken from the last regular and last premium upgrade plus perk slot
 * counts. Clicking the buy button raises buy, which starts with an empty handler so it can be
 * invoked without a null check.
 */
using Assets.Code.Model.Player;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using System;
using UnityEngine;
using Dallato;
using Assets.Code.Model.Content.Item.ExtendedGear;
using static Assets.Code.Utils.Lockit;
using System.Linq;
using Assets.Code.View.Elements.Gear;

namespace Assets.Code.View.Windows 
{
	public class FishingLicensePopup : Gui.Window, Dallato.ISetupable<ExtendedGearModel> 
	{
	    [SerializeField]
	    private ValueTexts regularTexts;
	    [SerializeField]
	    private ValueTexts premiumTexts;
	    [SerializeField]
	    private LockitTextContent title;
	    [SerializeField]
	    private PriceButtonInjector buyButton;
	    [SerializeField]
	    private FisheryCardsElement fisheryCardsElement;

	    private void Awake()
	    {
	        base.Awake();
	        buyButton.clicked += OnBuyButtonClicked;
	    }

	    public void Setup(ExtendedGearModel model)
	    {
	        buyButton.Component.Setup(model.PremiumUpgradePrice.DefaultPrice);
	        title.Text = model.TranslationId;
	        fisheryCardsElement.Setup(model.Fishery, true);

	        // The displayed values come from the final entry of each upgrade list; Last() throws
	        // if a list is empty.
	        var lastRegularUpgrade = model.RegularUpgrades.Last();
	        var lastPremiumUpgrade = model.PremiumUpgrades.Last();

	        regularTexts.probability.Text = Values.GetAddPercentText(lastRegularUpgrade.ProbabilityBonus);
                premiumTexts.probability.Text = Values.GetAddPercentText(lastPremiumUpgrade.ProbabilityBonus);

                // The damage bonus is shown as the raw number with a percent sign, so 15 becomes
                // "15%".
                regularTexts.speed.Text = lastRegularUpgrade.DamageBonus + "%";
                premiumTexts.speed.Text = lastPremiumUpgrade.DamageBonus + "%";

	        // The regular column always shows a multiplier of 1, while the premium column uses the
	        // model's multiplier.
	        regularTexts.profficency.Text = Values.GetMultiplyText(1);
	        premiumTexts.profficency.Text =  Values.GetMultiplyText(model.PremiumProfficiencyMultiplier);

	        // The regular count includes only non-premium perk slots, while the premium count
	        // covers all slots. For example, 3 slots with 1 premium show 2 and 3.
	        regularTexts.bonusses.Text = model.PerkSlots.Count(p => !p.ContentItem.Premium).ToString();
	        premiumTexts.bonusses.Text = model.PerkSlots.Count.ToString();
	    }

        public event Action buy = delegate () { };

        public void OnBuyButtonClicked()
        {
            buy();
        }

        public void ForcePremium(bool forcePremium)
        {
            fisheryCardsElement.ForcePremium(forcePremium);
        }

        /// <summary>
        /// Serializable so that each column's four text fields can be assigned in the inspector.
        /// </summary>
        [Serializable] public class ValueTexts
        {
            public TextContent probability;
            public TextContent speed;
            public TextContent profficency;
            public TextContent bonusses;
        }
	}
}
