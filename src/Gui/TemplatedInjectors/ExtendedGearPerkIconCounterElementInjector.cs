/*
 * Templated injector for ExtendedGearPerkIconCounterElement that adds no members or setup logic.
 */
using Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class ExtendedGearPerkIconCounterElementInjector : TemplatedInjector<ExtendedGearPerkIconCounterElement> { }
}
