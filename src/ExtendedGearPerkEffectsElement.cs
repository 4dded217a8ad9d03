/*
 * Passes one perk model to every injected and directly referenced effect element. It then
 * revalidates the pack layout, so the effects still visible are laid out again after some have
 * hidden themselves.
 */
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Equipement;
using UnityEngine;

using Dallato;

public class ExtendedGearPerkEffectsElement : MonoBehaviour, ISetupable<BasePerkModel>
{
    [SerializeField]
    private ExtendedGearPerkEffectElementInjector[] effectInjectors;
    [SerializeField]
    private ExtendedGearPerkEffectElement[] effects;

    [SerializeField]
    private PackLayout effectPackLayout;

    public void Setup(BasePerkModel model)
    {
        foreach (var injector in effectInjectors)
        {
            injector.Component.Setup(model);
        }

        foreach (var effect in effects)
        {
            effect.Setup(model);
        }

        effectPackLayout.Revalidate();
    }
}
