/*
 * Templated injector for EventSimpleElementPanel that adds no members or setup logic.
 */
using Assets.Code.View.Elements.Events;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class EventSimpleElementPanelInjector : TemplatedInjector<EventSimpleElementPanel> { }
}
