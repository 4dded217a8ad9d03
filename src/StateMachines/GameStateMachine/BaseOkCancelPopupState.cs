using Assets.Code.View.Popups;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// A question popup over the current state, set up with its title and description lockit keys; its result is
    /// true for ok, false for cancel or closing.
    /// </summary>
    public abstract class BaseOkCancelPopupState<TPopup> : WindowState<BaseOkCancelPopupState<TPopup>, TPopup, string, string>
        where TPopup : OkCancelPopup, new()
    {
        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();
            Dispatcher.RegisterEvent<bool>(window.answered, answer => SetResult(answer));
        }

        protected override void OnCloseButtonClicked()
        {
            SetResult(false);
        }
    }
}
