/*
 * Implements ISetupable for perk slot models by forwarding each ExtendedGearPerkSlotModel
 * unchanged to the wrapped gear window perk slot element.
 */
using Dallato = global::Dallato;
using Assets.Code.Model.Player;
using Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class ExtendedGearWindowPerkSlotElementInjector : TemplatedInjector<ExtendedGearWindowPerkSlotElement>, Dallato::ISetupable<ExtendedGearPerkSlotModel>
    {
        public void Setup(ExtendedGearPerkSlotModel data)
        {
            Component.Setup(data);
        }
    }
}
