/*
 * After base initialisation, gives the perk effect element the ExtendedGearPerkEffectType selected
 * in the inspector, so one component type can show different effect kinds.
 */
using Assets.Code.Enums;
using Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class ExtendedGearPerkEffectElementInjector : TemplatedInjector<ExtendedGearPerkEffectElement>
    {
        [UnityEngine.SerializeField]
        private ExtendedGearPerkEffectType effectType;

        protected override void InitInstance()
        {
            base.InitInstance();

            Component.SetupEffectType(effectType);
        }
    }
}
