/*
 * Shows the value of one perk effect of the configured type. The element hides itself when the
 * perk model is null or has no such effect, and Setup returns whether the element is shown.
 */
using Assets.Code.Enums;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using UnityEngine;

using Dallato;

public class ExtendedGearPerkEffectElement : MonoBehaviour
{
    [SerializeField]
    private TextContent valueText;
    [SerializeField]
    private ExtendedGearPerkEffectType effectType;
    [SerializeField]
    private ElementVisibilityStateSwitch effectSet;

    public void SetupEffectType(ExtendedGearPerkEffectType effectType)
    {
        this.effectType = effectType;
    }

    public bool Setup(BasePerkModel model)
    {
        ExtendedGearPerkEffectModel effect = null;

        if (model != null)
        {
            // effectType can come from the inspector or from SetupEffectType, so SetupEffectType
            // has to be called before Setup to take effect.
            effect = model.GetEffect(effectType);
        }

        if (effect != null)
        {
            // The value is formatted to one decimal before percent formatting, so 2.5 becomes
            // "2.5" and 3 becomes "3.0".
            valueText.Text = Lockit.Values.GetPercentText(effect.Value.ToString("F1"));
        }
        effectSet.Visible = (effect != null);

        return effect != null;
    }
}
