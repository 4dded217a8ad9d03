using System;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.View.Elements.Events.ClanEvents;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    public class ClanEventClaimRewardWindowState :
        EventClaimRewardWindowState<ClanEventClaimRewardWindow, ClanEventClaimRewardModel, ClanEventClaimRewardElement, ClanEventClaimRewardElementInjector>
    {
        /// <summary>
        /// onFinish is passed to ShowAndClaim as its callback, the same way ClaimRewardState does
        /// it.
        /// </summary>
        protected override void ClaimReward(ClanEventClaimRewardModel model, Action onFinish)
        {
            Game.RewardManager.ShowAndClaim(model.Reward, onFinish);
        }
    }
}
