/*
 * Popup state for buying an offer pack. A buy click blocks input and pays either with the in-app
 * price through PaymentManager or through ShopManager. Success shows and claims the reward, then
 * returns to the previous state, and failure only unblocks input.
 */
using Assets.Code.Model;
using UnityEngine;
using Assets.Code.View.Windows;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Enums;
using Assets.Code.View.Elements.Items;
using Dallato;

namespace Assets.Code.StateMachines.GameStateMachine
{
    public class OfferPackPopupState : WindowState<OfferPackPopupState, OfferPackPopup, OfferPackModel>
    {
        protected override void OnResumeState()
        {
            base.OnResumeState();
            window.buyButtonClicked += OnBuyButtonClicked;
            // BuyItem gets DoNothing as its success callback, so an in-app purchase reports its
            // reward through this event instead. This state listens only while it is resumed.
            Game.PaymentManager.rewardReceived += OnBuySuccess;
        }

        protected override void OnPauseState()
        {
            base.OnPauseState();
            window.buyButtonClicked -= OnBuyButtonClicked;
            Game.PaymentManager.rewardReceived -= OnBuySuccess;
        }

        private void OnBuyButtonClicked(OfferPackModel model)
        {
            // Input stays blocked until OnBuySuccess or OnBuyFail unlocks it.
            Root.GetInstance().BlockInput();
            if (model.UseInAppPrice)
            {
                Game.PaymentManager.BuyItem(model.InAppPrice, WindowState.DoNothing, OnBuyFail);
                return;
            }
            Game.ShopManager.Buy(new OfferPackShopItemModel(model), OnBuySuccess, OnBuyFail, GoToInAppPurchaseCategory);
        }

        private void OnBuySuccess(ClaimableRewardModel reward)
        {
            Root.GetInstance().UnlockInput();
            Game.RewardManager.ShowAndClaim(reward, GoBackToPreviousState);
        }

        private void OnBuyFail()
        {
            Root.GetInstance().UnlockInput();
        }
    }
}
