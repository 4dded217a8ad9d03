/*
 * Templated injector for the clan event element in the clan window, with no extra logic.
 */
using Assets.Code.View.Elements.Clans;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class ClanEventInClanWindowElementInjector : TemplatedInjector<ClanEventInClanWindowElement> { }
}
