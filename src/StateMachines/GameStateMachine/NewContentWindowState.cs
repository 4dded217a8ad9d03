/*
 * Window state offered when new content is available: reload restarts the game with the reason
 * "New Content", and skip returns to the previous state.
 */
using Assets.Code.Model;
using Assets.Code.Utils;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
	public class NewContentWindowState : WindowState<NewContentWindowState, NewContentWindow, NewContentMessage>
	{
		protected override void CreateDispatcher()
		{
			base.CreateDispatcher();
            Dispatcher.RegisterEvent(window.reload, () => { Game.Restart("New Content"); }, 100);
            Dispatcher.RegisterEvent(window.skip, GoBackToPreviousState, 100);
        }
	}
}
