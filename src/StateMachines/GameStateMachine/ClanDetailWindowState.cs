using Assets.Code.Enums;
using Assets.Code.Gui.Events;
using Assets.Code.Gui.Events.Dispatcher.Priorities;
using Assets.Code.Model.Clans;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.StateMachines.CoreStateMachine;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    public class ClanDetailWindowState : AdvancedWindowState<ClanDetailWindowState, ClanDetailWindow, ClanModel, ClanDetailWindow.Model>
    {
        private bool registeredForModelUpdate;

        /// <summary>
        /// The window model pairs the viewed clan with the player's own clan, read fresh from
        /// ClanManager.
        /// </summary>
        protected override ClanDetailWindow.Model ConvertStateModelToWindowModel(ClanModel clanModel)
        {
            return new ClanDetailWindow.Model()
            {
                clanModel = clanModel, 
                myClanModel = Game.ClanManager.MyClanModel
            };
        }

        protected override void OnWindowSetup()
        {
            base.OnWindowSetup();
            // This flag stops repeated setups from adding the update handler more than once. The
            // handler is removed only when the window is destroyed.
            if (!registeredForModelUpdate)
            {
                registeredForModelUpdate = true;
                stateModel.update += SetupWindow;
            }
        }

        protected override void OnStartState()
        {
            base.OnStartState();
            // stateModel may be null here, so the click is simulated only when a clan is set.
            if (stateModel != null) window.OnClanClicked(stateModel.Id);
        }

        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();
            Dispatcher.RegisterEvent(window.leave, OnOnLeaveButtonClicked, Priority.Normal);

            Dispatcher.RegisterEvent(window.settings, () => { ChangeState<EditClanWindowState>().Setup(stateModel); }, Priority.Normal);

            Dispatcher.RegisterEvent(window.join, () => { Game.ClanManager.ApplyToClan(stateModel.Id, OnJoinFinished); }, Priority.Normal);

            // The target role comes from the member's current role, one step up or down.
            Dispatcher.RegisterEvent<ClanMemberModel>(window.promote, member => { Game.ClanManager.ChangeRole(member.Profile.Id, ClanModelHelper.GetHigherRole(member.Role)); }, Priority.Normal);
            Dispatcher.RegisterEvent<ClanMemberModel>(window.demote, member => { Game.ClanManager.ChangeRole(member.Profile.Id, ClanModelHelper.GetLowerRole(member.Role)); }, Priority.Normal);
            Dispatcher.RegisterEvent<ClanMemberModel>(window.discard, member => { Game.ClanManager.Discard(member.Profile.Id); }, Priority.Normal);

            Dispatcher.RegisterEvent<ClanMemberModel>(window.showProfile, member => { OnOpenPlayerProfile(member.Profile.Id.ToString()); }, Priority.Normal);

            Dispatcher.RegisterEvent(window.openChest, () =>
            {
                // The chest reward is shown and claimed with no follow-up, so the state stays
                // where it is.
                Game.ClanManager.OpenChest(reward => { Game.RewardManager.ShowAndClaim(reward, null); });
            }, Priority.Normal);
        }

        protected override void OnWindowDestroyed()
        {
            base.OnWindowDestroyed();
            if (stateModel != null && registeredForModelUpdate)
            {
                stateModel.update -= SetupWindow;
                registeredForModelUpdate = false;
            }
        }

        private void OnOnLeaveButtonClicked()
        {
            var state = ChangeState<QuitClanWindowState>();
            state.Setup(stateModel);
            // On confirm, the states are popped back to the main screen right after LeaveClan
            // starts, without waiting for its callback.
            state.onConfirm += () =>
            {
                Game.ClanManager.LeaveClan(SetupWindow);
                Game.GameStateMachine.PopManyStates(p => p is MainscreenWindowState);
            };
        }

        private void OnJoinFinished(ApplyToClanResult result)
        {
            // Ok means the application was sent and membership is pending. The window is redrawn
            // and a confirmation shows the clan name.
            if (result == ApplyToClanResult.Ok)
            {
                SetupWindow();
                ChangeState<ClanRequestConfirmedWindowState>().Setup(stateModel.Name);
                stateModel.NotifyApplicationsSend();
            }
            else if (result == ApplyToClanResult.Joined)
            {
                Game.ClanManager.Refresh(() =>
                {
                    // An open ClanWindowState is reused by popping back to it. Otherwise the stack
                    // returns to the main screen and a new one is pushed.
                    if (Game.GameStateMachine.HasState<ClanWindowState>())
                    {
                        Game.GameStateMachine.PopManyStates(p => p is ClanWindowState);
                    }
                    else
                    {
                        Game.GameStateMachine.BackToMainscreen(true);
                        Game.GameStateMachine.AddState<ClanWindowState>();
                    }
                });
            }
            else
            {
                // Any other result redraws the window and shows the translated failure reason.
                SetupWindow();
                ChangeState<ClanRequestFailedWindowState>().Setup(stateModel.Name, ApplyToClanResultHelper.GetTranslation(result));
            }
        }
    }
}
