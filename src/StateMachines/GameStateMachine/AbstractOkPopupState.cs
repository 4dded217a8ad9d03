using Assets.Code.View.Popups;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// A message popup over the current state, set up with its title and description lockit keys; ok closes it
    /// (the listeners registered with RegisterOnClose hear of it).
    /// </summary>
    public abstract class AbstractOkPopupState<TPopup> : WindowState<AbstractOkPopupState<TPopup>, TPopup, string, string>
        where TPopup : OkPopup, new()
    {
        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();
            Dispatcher.RegisterEvent(window.ok, GoBackToPreviousState);
        }
    }
}
