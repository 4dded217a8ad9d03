/*
 * Templated injector for ExtendedGearPerksPreviewElement that adds no members or setup logic.
 */
using Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class ExtendedGearPerksPreviewElementInjector : TemplatedInjector<ExtendedGearPerksPreviewElement> { }
}
