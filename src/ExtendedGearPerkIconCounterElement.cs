/*
 * Shows a perk icon with a count. It always forces the fish switch to the perk-icon state, then
 * chooses the icon from the perk type and writes the amount as plain text.
 */
using Assets.Code.Enums;
using Assets.Code.Gui.StateSwitches;
using UnityEngine;

using Dallato;

public class ExtendedGearPerkIconCounterElement : MonoBehaviour
{
    [SerializeField]
    private ExtendedGearPerkIconStateSwitch iconStateSwitch;
    [SerializeField]
    private PerkFishIconStateSwitch fishStateSwitch;
    [SerializeField]
    private TextContent amountText;

    public void Setup(ExtendedGearPerkType type, int amount)
    {
        fishStateSwitch.Switch(PerkFishIconStateSwitch.State.PERK_ICON);

        // A type not listed here leaves the icon switch in its earlier state, and only the amount
        // text changes.
        switch (type)
        {
            case ExtendedGearPerkType.FISH:
                iconStateSwitch.Switch(ExtendedGearPerkIconStateSwitch.State.FISH_COMMON);
                break;
            case ExtendedGearPerkType.IN_CHAMPIONSHIP:
                iconStateSwitch.Switch(ExtendedGearPerkIconStateSwitch.State.CHAMPIONSHIP);
                break;
            case ExtendedGearPerkType.IN_DUEL:
                iconStateSwitch.Switch(ExtendedGearPerkIconStateSwitch.State.DUEL);
                break;
        }

        amountText.Text = amount.ToString();
    }
}
