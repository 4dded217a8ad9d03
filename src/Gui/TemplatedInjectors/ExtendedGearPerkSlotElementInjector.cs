/*
 * Templated injector for ExtendedGearPerkSlotElement that adds no members or setup logic.
 */
using Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class ExtendedGearPerkSlotElementInjector : TemplatedInjector<ExtendedGearPerkSlotElement> { }
}
