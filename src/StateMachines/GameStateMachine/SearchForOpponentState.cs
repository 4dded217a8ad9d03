using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// Waits for the duel's opponent once matching has started. When the server has found one, the search
    /// animation ends and the duel's intro takes this state's place; cancelling leaves.
    /// </summary>
    public class SearchForOpponentState : WindowState<SearchForOpponentState, SearchForOpponentWindow>
    {
        protected override void SetupWindowImplementation()
        {
            base.SetupWindowImplementation();
            window.Setup(Content.DuelSettings.GetWaitingForOpponentTip());
        }

        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();
            Dispatcher.RegisterEvent(window.cancelClicked, OnCloseButtonClicked, 100);
        }

        protected override void OnResumeState()
        {
            base.OnResumeState();
            Game.DuelsManager.opponentFound += OnOpponentFound;
        }

        protected override void OnPauseState()
        {
            base.OnPauseState();
            Game.DuelsManager.opponentFound -= OnOpponentFound;
        }

        private void OnOpponentFound()
        {
            window.animationFinished += () => Game.GameStateMachine.PopAndAddState<PlayerVsPlayerState>().Setup(Game.PlayerManager.Player.Profile, Game.DuelsManager.InitModel);
            window.StopAnimation();
        }
    }
}
