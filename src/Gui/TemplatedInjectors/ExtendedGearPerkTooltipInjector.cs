/*
 * Templated injector for ExtendedGearPerkTooltip that adds no members or setup logic.
 */
using Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class ExtendedGearPerkTooltipInjector : TemplatedInjector<ExtendedGearPerkTooltip> { }
}
