/*
 * Templated injector for ClanMembersAmountElement that adds no members or setup logic.
 */
using Assets.Code.View.Elements.Clans;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class ClanMembersAmountElementInjector : TemplatedInjector<ClanMembersAmountElement> { }
}
