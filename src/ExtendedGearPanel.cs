/*
 * Fills one gear panel for a single fishery from an extended gear model and a fishery model, and
 * passes clicks on the upgrade button outward through the gearUpgrade event. Awake subscribes to
 * the button once. Setup must then be called with both models before any private helper runs,
 * because every helper reads the stored fields rather than parameters. Setup stores the models and
 * then fills the icon, names, progress, bonus percentages and premium state. After that it
 * positions the swipe navigation, fills the front and back fishery cards, and switches the
 * available or locked state from IsUnlocked.
 */
using System;
using Assets.Code.Gui;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using UnityEngine;

using Dallato;

public class ExtendedGearPanel : MonoBehaviour
{
    [SerializeField]
    private AssetBundleSpriteQuadContent fisheryIcon;
    [SerializeField]
    private LockitTextContent fisheryNameText;
    [SerializeField]
    private ProgressBar progressBar;
    [SerializeField]
    private TextContent maxWeightText;
    [SerializeField]
    private TextContent maxSpeedText;
    [SerializeField]
    private PremiumExtendedGearStateSwitch premiumStateSwitch;
    [SerializeField]
    private ButtonInjector upgradeExtendedGearButton;
    [SerializeField]
    private SwipeNavigation swipeNavitation;
    [SerializeField]
    private ExtendedGearWindowFisheryAvailableStateSwitch fisheryAvailableStateSwitch;
    [SerializeField]
    private TextContent currentUpgradeNumberText;
    [SerializeField]
    private TextContent nextUpgradeNumberText;
    [SerializeField]
    private ExtendedGearMaxLevelStateSwitch maxLevelStateSwitch;
    [SerializeField]
    private TextContent lockedText;
    [SerializeField]
    private string lockedTextTranslationId;
    [SerializeField]
    private TextContent proExtendedGearText;
    [SerializeField]
    private string proExtendedGearTextTranslationId;
    [SerializeField]
    private FisheryCardElementInjector frontFisheryCard;
    [SerializeField]
    private FisheryCardElementInjector backFisheryCard;

    public event Action gearUpgrade;

    private ExtendedGearModel gearModel;
    private FisheryModel fisheryModel;

    /// <summary>
    /// Subscribing here ties the handler to the component's lifetime, so calling Setup again for
    /// another fishery adds no duplicate handler.
    /// </summary>
    void Awake()
    {
        if (upgradeExtendedGearButton != null)
        {
            upgradeExtendedGearButton.clicked += OnExtendedGearUpgradeButtonClicked;
        }
    }

    public void Setup(ExtendedGearModel gearModel, FisheryModel fisheryModel, int modelCount, int modelIndex)
    {
        // The models are stored before the helpers run because each helper reads these fields.
        this.gearModel = gearModel;
        this.fisheryModel = fisheryModel;
        
        SetupIcons();
        SetupNames();
        SetupProgress();
        SetupBonus();
        SetupPremiumStateSwitch();

        swipeNavitation.Setup(modelCount, modelIndex);
        SetupFisheryCards();
        fisheryAvailableStateSwitch.Switch(fisheryModel.IsUnlocked ? ExtendedGearWindowFisheryAvailableStateSwitch.State.AVAILABLE : ExtendedGearWindowFisheryAvailableStateSwitch.State.LOCKED);
    }

    private void SetupIcons()
    {
        fisheryIcon.AssetBundleEntryModel = fisheryModel.SmallIcon;
    }

    private void SetupNames()
    {
        fisheryNameText.Text = fisheryModel.TranslationId;
        // The locked text fills its translation with the fishery's minimal level, and the pro text
        // fills its translation with the premium multiplier.
        lockedText.Text = Lockit.GetLockit(lockedTextTranslationId, fisheryModel.MinimalLevel);
        proExtendedGearText.Text = Lockit.GetLockit(proExtendedGearTextTranslationId, gearModel.PremiumProfficiencyMultiplier);
    }

    private void SetupProgress()
    {
        // The bar's range runs from the current upgrade's proficiency threshold to the next
        // upgrade's threshold, and the player's points are the current value.
        progressBar.MinValue = gearModel.CurrentUpgrade.ProficiencyNeeded;
        progressBar.MaxValue = gearModel.NextUpgrade.ProficiencyNeeded;
        progressBar.CurrentValue = gearModel.ProfficencyPoints;
        // Upgrade indices are zero-based, so they are shown plus one: index 0 displays as "1" and
        // index 1 as "2".
        currentUpgradeNumberText.Text = (gearModel.CurrentUpgradeIndex + 1).ToString();
        nextUpgradeNumberText.Text = (gearModel.NextUpgradeIndex + 1).ToString();
        // This compares the bar values assigned just above, so it must stay after them; points
        // equal to or above the next threshold turn the max level state ON.
        maxLevelStateSwitch.Switch(progressBar.CurrentValue >= progressBar.MaxValue ? ExtendedGearMaxLevelStateSwitch.State.ON : ExtendedGearMaxLevelStateSwitch.State.OFF);
    }

    private void SetupBonus()
    {
        // Shows the current upgrade's bonuses with a percent sign appended, so a ProbabilityBonus
        // of 12 displays as "12%".
        maxWeightText.Text = gearModel.CurrentUpgrade.ProbabilityBonus + "%";
        maxSpeedText.Text = gearModel.CurrentUpgrade.DamageBonus + "%";
    }

    private void SetupPremiumStateSwitch()
    {
        if (gearModel.IsPremium)
        {
            premiumStateSwitch.Switch(PremiumExtendedGearStateSwitch.State.PREMIUM);
        }
        else
        {
            premiumStateSwitch.Switch(PremiumExtendedGearStateSwitch.State.REGULAR);
        }
    }
    private void SetupFisheryCards()
    {
        frontFisheryCard.Component.Setup(fisheryModel);
        backFisheryCard.Component.Setup(fisheryModel);
    }

    private void OnExtendedGearUpgradeButtonClicked()
    {
        // The null check raises the event only when something is subscribed, which avoids a
        // NullReferenceException when there are no listeners.
        if (gearUpgrade != null)
        {
            gearUpgrade();
        }
    }
}
