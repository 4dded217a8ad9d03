using Assets.Code.Model.Duels;
using Assets.Code.Model.Player;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The duel's fish to choose from, one card each with the player's lure for it, until the choosing time ends.
    /// Once the choice is shown and the server has started the duel, the duel's main screen takes this state's
    /// place.
    /// </summary>
    public class DuelChooseFishState : AdvancedWindowState<DuelChooseFishState, DuelChooseFishWindow, DuelInitModel, DuelChooseFishWindow.Model>
    {
        /// <summary>
        /// Set once the select animation ends; a started duel alone does not leave this state.
        /// </summary>
        private bool chosen;

        protected override DuelChooseFishWindow.Model ConvertStateModelToWindowModel(DuelInitModel init)
        {
            return new DuelChooseFishWindow.Model
            {
                Elements = init.Fish.ConvertAll(fish => new DuelChooseFishWindow.SingleElementModel
                {
                    Lure = Game.PlayerManager.Player.Backpack.GetLure(fish.Fish.Lure.Id),
                    InChampionship = fish.IsInChampionship
                }),
                Timestamp = init.TimeToChoose
            };
        }

        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();
            Dispatcher.RegisterEvent<LureModel, uint>(window.lureSelected, OnLureSelected, 100);
            Dispatcher.RegisterEvent(window.selectAnimationFinished, OnSelectAnimationFinished, 100);
        }

        protected override void OnResumeState()
        {
            base.OnResumeState();
            Game.DuelsManager.duelStarted += OnDuelStarted;
        }

        protected override void OnPauseState()
        {
            base.OnPauseState();
            Game.DuelsManager.duelStarted -= OnDuelStarted;
        }

        private void OnLureSelected(LureModel lure, uint position)
        {
            // position is 1-based: position 1 picks Fish[0].
            stateModel.Update(stateModel.Fish[(int)position - 1].Fish);
            window.Choose(lure);
        }

        private void OnSelectAnimationFinished()
        {
            chosen = true;
            // Checks the duel here too, since it may have started while the animation ran.
            OnDuelStarted();
        }

        private void OnDuelStarted()
        {
            DuelModel duel = Game.DuelsManager.Model;
            // Both the animation and a running duel are needed, and whichever comes last makes the
            // change; a finished duel never opens the main screen.
            if (chosen && duel != null && duel.State != DuelState.FINISHED)
            {
                Game.GameStateMachine.PopAndAddState<DuelMainscreenState>().Setup(duel);
            }
        }

        /// <summary>
        /// Empty, so neither back nor close can leave the choice.
        /// </summary>
        public override void OnNativeBackButtonClicked()
        {
        }

        protected override void OnCloseButtonClicked()
        {
        }
    }
}
