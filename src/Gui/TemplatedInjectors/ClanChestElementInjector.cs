/*
 * Templated injector for ClanChestElement that adds no members or setup logic.
 */
using Assets.Code.View.Elements.Clans;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class ClanChestElementInjector : TemplatedInjector<ClanChestElement> { }
}
