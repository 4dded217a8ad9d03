/*
 * Shows the result of levelling up an extended gear: the fishery name and card, the new level, and
 * the probability and time bonuses gained over the previous upgrade. A state switch picks the perk
 * info variant from the perk slot's state. Clicks on the blende button are raised again as
 * blendeClicked for the owner.
 */
using System;
using Assets.Code.Enums;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Content.Item.ExtendedGear;
using Assets.Code.Model.Messages;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	public class ExtendedGearLevelUpAnimationWindow : Window, ISetupable<ExtendedGearLevelUpMessage>
	{
		public event Action blendeClicked;
		
		[SerializeField] private ElementVisibilityStateSwitch visibilityStateSwitch;
		[SerializeField] private ButtonInjector blende;
		[SerializeField] private LockitTextContent fisheryName;
		[SerializeField] private FisheryCardElementInjector cardElement;
		[SerializeField] private TextContent chanceValue;
		[SerializeField] private TextContent timeValue;
		[SerializeField] private TextContent levelText;
		[SerializeField] private TextContent weightText;
		[SerializeField] private ExtendedGearUpgradePerkInfoStateSwitch perkTypeStateSwitch;

		protected override void Awake()
		{
			base.Awake();
			blende.clicked += OnBlendeClicked;
		}

		public void Setup(ExtendedGearLevelUpMessage model)
		{
			visibilityStateSwitch.Visible = true;
			
			fisheryName.Text = model.ExtendedGear.Fishery.TranslationId;
			cardElement.Component.Setup(model.ExtendedGear.Fishery);
			levelText.Text = Lockit.GetLockit("gearLevelUpText", model.Level.ToString());
			// CurrentUpgradeIndex must be at least 1, because the previous upgrade is the entry
			// just below it. For example, a ProbabilityBonus of 12.5 now and 10 before shows "2.5"
			// with the F1 format.
			var prevUpgrade = model.ExtendedGear.Upgrades[model.ExtendedGear.CurrentUpgradeIndex - 1];
			chanceValue.Text = Lockit.GetLockit("gearLevelUpProbability",
				(model.ExtendedGear.CurrentUpgrade.ProbabilityBonus - prevUpgrade.ProbabilityBonus).ToString("F1"));
			timeValue.Text = Lockit.GetLockit("gearLevelUpTime",
				(model.ExtendedGear.CurrentUpgrade.DamageBonus - prevUpgrade.DamageBonus).ToString("F1"));
			// The weight line always passes 1.
			weightText.Text = Lockit.GetLockit("gearLevelUpWeight", 1);
			// An EMPTY or FULL perk slot shows the FISH_PERK variant; any other state shows BASIC.
			perkTypeStateSwitch.Switch(model.Perk.State == ExtendedGearPerkSlotState.EMPTY || model.Perk.State == ExtendedGearPerkSlotState.FULL ? ExtendedGearUpgradePerkInfoStateSwitch.State.FISH_PERK : ExtendedGearUpgradePerkInfoStateSwitch.State.BASIC);
		}

		private void OnBlendeClicked()
		{
			// When nobody has subscribed, the event is null and nothing is called.
			if (blendeClicked != null)
				blendeClicked.Invoke();
		}
	}
}
