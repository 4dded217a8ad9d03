using System;
using System.Collections.Generic;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.View.Elements.Events;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// An event's rewards to claim, a page at a time: a reward tapped is claimed, the next page comes once the
    /// page's rewards are all claimed, and the state leaves when every reward is.
    /// </summary>
    public abstract class EventClaimRewardWindowState<TWindow, TRewardModel, TElement, TElementInjector> :
        WindowState<EventClaimRewardWindowState<TWindow, TRewardModel, TElement, TElementInjector>, TWindow, List<TRewardModel>>
        where TWindow : EventClaimRewardWindow<TRewardModel, TElement, TElementInjector>
        where TElement : EventClaimRewardElement<TRewardModel>, Dallato.ISetupable<TRewardModel>
        where TElementInjector : TemplatedInjector<TElement>
    {
        private int toClaim;

        protected abstract void ClaimReward(TRewardModel model, Action onFinish);

        public override EventClaimRewardWindowState<TWindow, TRewardModel, TElement, TElementInjector> Setup(List<TRewardModel> model)
        {
            toClaim = model.Count;
            return base.Setup(model);
        }

        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();
            Dispatcher.RegisterEvent<TRewardModel>(window.rewardClicked, model => ClaimReward(model, OnRewardClaimed), 100);
        }

        private void OnRewardClaimed()
        {
            toClaim--;
            if (toClaim > 0)
            {
                window.AllBoostersOpen();
            }
            else
            {
                GoBackToPreviousState();
            }
        }
    }
}
