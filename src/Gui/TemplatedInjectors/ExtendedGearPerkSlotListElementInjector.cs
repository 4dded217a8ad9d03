/*
 * Templated injector for ExtendedGearPerkSlotListElement that adds no members or setup logic.
 */
using Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class ExtendedGearPerkSlotListElementInjector : TemplatedInjector<ExtendedGearPerkSlotListElement> { }

}
