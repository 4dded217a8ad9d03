/*
 * Displays the icon for a perk model and hands the same model to its tooltip. On each model change
 * it first sets the fish state switch. Then, only when the model holds a perk, it picks the icon
 * state from the perk type or the fish rarity, and for fish perks it fills the lure thumbnail.
 * SetupShowFishIcon has to run before the model changes to affect the choice of fish image,
 * because the flag is read only in OnModelChanged.
 */
using System;
using Assets.Code.Enums;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Equipement;
using Assets.Code.View.Elements;
using UnityEngine;

using Dallato;

public class ExtendedGearPerkIconElement : SetupableElement<BasePerkModel>
{
    [SerializeField]
    private LureCardThumbnailElementInjector lureIcon;
    [SerializeField]
    private ExtendedGearPerkIconStateSwitch iconStateSwitch;
    [SerializeField]
    private ExtendedGearPerkTooltipInjector tooltip;
    [SerializeField]
    private PerkFishIconStateSwitch fishStateSwitch;

    /// <summary>
    /// For fish perks this chooses the fish image over the perk icon; it stays false until
    /// SetupShowFishIcon sets it.
    /// </summary>
    private bool showFishIcon;


    public void SuppressTooltipMask()
    {
        MaskedContent.SuppressMaskRecursive(tooltip.gameObject);
    }

    public void SetupShowFishIcon(bool showFishIcon)
    {
        this.showFishIcon = showFishIcon;
    }

    protected override void OnModelChanged()
    {
        SetupFishStateSwitch();

        // Without a perk the icon switch and the lure thumbnail are not touched, so they keep
        // whatever they showed before.
        if (model != null && model.HasPerk)
        {
            SetupIconStateSwitch();

            if (model.PerkModel.Type == ExtendedGearPerkType.FISH && lureIcon != null)
            {
                lureIcon.Component.Setup(model.PerkModel.Fish.Lure);
            }
        }

        if (tooltip != null)
        {
            // The tooltip receives the model even when it is null or has no perk.
            tooltip.Component.Setup(model);
        }
    }

    private void SetupFishStateSwitch()
    {
        if (fishStateSwitch != null)
        {
            // NO_PERK is chosen from a null model or a null PerkModel; a FISH perk shows its image
            // only when showFishIcon is set, and every other case shows the perk icon.
            if (model == null || model.PerkModel == null)
            {
                fishStateSwitch.Switch(PerkFishIconStateSwitch.State.NO_PERK);
            }
            else if (showFishIcon && model.PerkModel.Type == ExtendedGearPerkType.FISH)
            {
                fishStateSwitch.Switch(PerkFishIconStateSwitch.State.FISH_IMAGE);
            }
            else
            {
                fishStateSwitch.Switch(PerkFishIconStateSwitch.State.PERK_ICON);
            }
        }
    }

    private void SetupIconStateSwitch()
    {
        // Championship and duel are checked before rarity, so Fish is read only for the remaining
        // types; a rarity that matches none of these checks falls through to NO_PERK.
        if (model.PerkModel.Type == ExtendedGearPerkType.IN_CHAMPIONSHIP)
        {
            iconStateSwitch.Switch(ExtendedGearPerkIconStateSwitch.State.CHAMPIONSHIP);
        }
        else if (model.PerkModel.Type == ExtendedGearPerkType.IN_DUEL)
        {
            iconStateSwitch.Switch(ExtendedGearPerkIconStateSwitch.State.DUEL);
        }
        else if (model.PerkModel.Fish.Rarity == FishRarity.COMMON)
        {
            iconStateSwitch.Switch(ExtendedGearPerkIconStateSwitch.State.FISH_COMMON);
        }
        else if (model.PerkModel.Fish.Rarity == FishRarity.RARE)
        {
            iconStateSwitch.Switch(ExtendedGearPerkIconStateSwitch.State.FISH_RARE);
        }
        else if (model.PerkModel.Fish.Rarity == FishRarity.EPIC)
        {
            iconStateSwitch.Switch(ExtendedGearPerkIconStateSwitch.State.FISH_EPIC);
        }
        else if (model.PerkModel.Fish.Rarity == FishRarity.LEGENDARY)
        {
            iconStateSwitch.Switch(ExtendedGearPerkIconStateSwitch.State.FISH_LEGENDARY);
        }
        else if (model.PerkModel.Fish.Rarity == FishRarity.SPECIAL)
        {
            iconStateSwitch.Switch(ExtendedGearPerkIconStateSwitch.State.SPECIAL);
        }
        else if (model.PerkModel.Fish.Rarity == FishRarity.MYTHICAL)
        {
            iconStateSwitch.Switch(ExtendedGearPerkIconStateSwitch.State.FISH_MYTHICAL);
        }
        else
        {
            iconStateSwitch.Switch(ExtendedGearPerkIconStateSwitch.State.NO_PERK);
        }
    }

    public void ShowTooltip()
    {
        tooltip.Component.Show();
    }

    public void HideTooltip()
    {
        tooltip.Component.Hide();
    }
}
