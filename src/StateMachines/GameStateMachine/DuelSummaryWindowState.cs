using System.Collections.Generic;
using Assets.Code.Model.Duels;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The duel's result, with the league before and after it. A rod's perks open in their list; closing goes back
    /// to the main screen.
    /// </summary>
    public class DuelSummaryWindowState : AdvancedWindowState<DuelSummaryWindowState, DuelSummaryWindow, DuelModel, DuelSummaryWindow.Model>
    {
        protected override DuelSummaryWindow.Model ConvertStateModelToWindowModel(DuelModel duel)
        {
            return new DuelSummaryWindow.Model
            {
                duelModel = duel,
                leagueAfterPrevious = duel.DuelFinish.PreviousLeague,
                leagueAfterFinish = duel.DuelFinish.FinishLeague
            };
        }

        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();
            Dispatcher.RegisterEvent<RodModel, List<BasePerkModel>>(window.rodClicked, (rod, perks) => OnPerkPreviewTaped(perks), 100);
        }

        protected override void OnCloseButtonClicked()
        {
            BeforeClose();
            Game.GameStateMachine.BackToMainscreen();
        }
    }
}
