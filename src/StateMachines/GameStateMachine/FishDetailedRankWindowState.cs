using System.Collections.Generic;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.View.Windows;
using Dallato;
using UnityEngine;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// One fish's ranking, as the server gives it, its best entry sliding in from where the caller showed it; animationStart tells when it
    /// leaves that place, once the ranking has come. A rod's perks open in their list.
    /// </summary>
    public class FishDetailedRankWindowState : WindowState<FishDetailedRankWindowState, FishDetailedRankWindow, string>
    {
        public OrderedDelegate animationStart = new OrderedDelegate();

        protected override void SetupWindowImplementation()
        {
            base.SetupWindowImplementation();
            Game.FishRankingManager.GetRanking(stateModel, ranking =>
            {
                window.SetupRanking(ranking);
                animationStart.Invoke();
            });
        }

        public FishDetailedRankWindowState SetupInitialPosition(Vector3 position)
        {
            window.SetupInitialPosition(position);
            return this;
        }

        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();
            Dispatcher.RegisterEvent<RodModel, List<BasePerkModel>>(window.rodClicked, (rod, perks) => OnPerkPreviewTaped(perks), 100);
        }
    }
}
