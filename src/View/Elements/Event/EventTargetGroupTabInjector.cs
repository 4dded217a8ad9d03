/*
 * Templated button injector that holds an EventTargetGroupTab.
 */
namespace Assets.Code.View.Elements.Event
{
    public class EventTargetGroupTabInjector : Assets.Code.View.Injectors.TemplatedButtonInjector<EventTargetGroupTab>
    {
    }
}
