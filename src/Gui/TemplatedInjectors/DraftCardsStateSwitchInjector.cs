/*
 * Templated injector for DraftCardsStateSwitch that adds no members or setup logic.
 */
using Assets.Code.Gui.StateSwitches;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class DraftCardsStateSwitchInjector : TemplatedInjector<DraftCardsStateSwitch> { }
}
