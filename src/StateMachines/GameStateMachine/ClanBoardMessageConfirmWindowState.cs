using Assets.Code.Gui.Events.Dispatcher.Priorities;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    public class ClanBoardMessageConfirmWindowState : WindowState<ClanBoardMessageConfirmWindowState, ClanBoardMessageConfirmWindow>
    {
        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();

            // The window's true or false confirm value becomes this state's result.
            Dispatcher.RegisterEvent<bool>(window.confirm, result => { SetResult(result); }, Priority.Normal);
        }
    }
}
