using Assets.Code.Enums;
using Assets.Code.Managers;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Content;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The player's clan (wall, info, applications, chest, board, event) or, out of a clan, the search and the
    /// creation of one. Each action goes to the clan manager or to the window state it opens; a change of the clan
    /// sets the window up again.
    /// </summary>
    public class ClanWindowState : WindowState<ClanWindowState, ClanWindow>
    {
        /// <summary>
        /// Opens the clan window from anywhere, with the clan as the server has it now.
        /// </summary>
        public static void Open()
        {
            // The state is added only in the refresh callback, after the clan is loaded.
            Game.Instance.ClanManager.Refresh(() => Game.Instance.GameStateMachine.AddState<ClanWindowState>());
        }

        private ClanModel MyClan
        {
            // Read fresh each time, so it follows the manager's clan after any change.
            get { return Game.ClanManager.MyClanModel; }
        }

        protected override void SetupWindowImplementation()
        {
            base.SetupWindowImplementation();
            ClanEventModel mainEvent = Game.ClanEventManager.MainEvent;
            // Applications are counted only when there is a clan with a list; otherwise the
            // counter starts at 0.
            window.Setup(new ClanWindow.Model
            {
                myClanModel = MyClan,
                settings = Content.ClanSettings,
                applicationAmountCounter = new SimpleAmountNotification(MyClan != null && MyClan.Applications != null ? MyClan.Applications.Count : 0),
                clanEventToShow = mainEvent,
                mainClanEvent = mainEvent
            });
            window.AttachInitSearchTab();
        }

        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();
            // The info event's bool is ignored; only the clan id is used.
            Dispatcher.RegisterEvent<long, bool>(window.info, (clanId, _) => OnOpenClanInfo(clanId), 100);

            // The donation's status is ignored; the window is set up again either way.
            Dispatcher.RegisterEvent<ClanCardRequestWallMessage>(window.donate, request => Game.ClanManager.Donate(request, status => SetupWindow()), 100);
            Dispatcher.RegisterEvent(window.requestDonation, () =>
            {
                // The card request is sent only once the selection state returns a lure.
                ChangeState<SelectCardToRequestState>().RegisterForResult<LureModel>(lure => Game.ClanManager.RequestCards(lure, SetupWindow));
            }, 100);
            Dispatcher.RegisterEvent<string>(window.sendChat, text => Game.ClanManager.SendWallMessage(text, SetupWindow), 100);
            Dispatcher.RegisterEvent<ClanWallMessage>(window.liked, message => Game.ClanManager.LikeWallMessage(message, SetupWindow), 100);
            Dispatcher.RegisterEvent<ClanEventModel>(window.clanEventClicked, Game.EventManager.OpenEventWindow, 100);
            Dispatcher.RegisterEvent(window.showClanEvent, () => Game.EventManager.OpenEventWindow(Game.ClanEventManager.MainEvent), 100);

            Dispatcher.RegisterEvent<CountryContentModel>(window.chooseCountryClicked, country =>
            {
                // Setup(false) leaves "any country" out of the choices; the result goes to
                // SetupCountry.
                ChangeState<ChooseCountryWindowState>().Setup(country).Setup(false).RegisterForResult<CountryContentModel>(window.SetupCountry);
            }, 100);
            Dispatcher.RegisterEvent<CreateClanModel>(window.createClan, OnCreateClan, 100);

            Dispatcher.RegisterEvent<SearchClanRequestModel>(window.search, Search, 100);
            Dispatcher.RegisterEvent<SearchClanRequestModel>(window.advancedSearch, search =>
            {
                // Closing the advanced search both shows the chosen filters and runs the search.
                ChangeState<ClanAdvancedSearchWindowState>().Setup(search, Content.ClanSettings).closed += chosen =>
                {
                    window.SetupAdvancedSearch(chosen);
                    Search(chosen);
                };
            }, 100);
            Dispatcher.RegisterEvent(window.initClansRequired, () => Search(new SearchClanRequestModel()), 100);
            Dispatcher.RegisterEvent<ClanModel>(window.detailsClicked, clan => ChangeState<ClanDetailWindowState>().Setup(clan), 100);

            Dispatcher.RegisterEvent<ClanApplicationModel, bool>(window.applicationReply, (application, accept) => Game.ClanManager.ReplyToApplication(application, accept, SetupWindow), 100);
            Dispatcher.RegisterEvent(window.clanLeave, OnLeaveClicked, 100);
            Dispatcher.RegisterEvent(window.clanSettings, () => ChangeState<EditClanWindowState>().Setup(MyClan), 100);
            // Promote and demote send the next role up or down from the member's current one.
            Dispatcher.RegisterEvent<ClanMemberModel>(window.clanPromote, member => Game.ClanManager.ChangeRole(member.Profile.Id, ClanModelHelper.GetHigherRole(member.Role)), 100);
            Dispatcher.RegisterEvent<ClanMemberModel>(window.clanDemote, member => Game.ClanManager.ChangeRole(member.Profile.Id, ClanModelHelper.GetLowerRole(member.Role)), 100);
            Dispatcher.RegisterEvent<ClanMemberModel>(window.clanDiscard, member => Game.ClanManager.Discard(member.Profile.Id), 100);
            Dispatcher.RegisterEvent<ClanMemberModel>(window.clanOpenMemberProfile, member => OnOpenPlayerProfile(member.Profile.Id.ToString()), 100);
            // The reward is shown and claimed before the window is set up again.
            Dispatcher.RegisterEvent(window.clanOpenChest, () => Game.ClanManager.OpenChest(reward => Game.RewardManager.ShowAndClaim(reward, SetupWindow)), 100);

            Dispatcher.RegisterEvent(window.writeBoardMessagesClicked, () => window.WriteBoardMessage(Game.ClanManager.CreateBoardMessage()), 100);
            Dispatcher.RegisterEvent<ClanBoardMessageModel>(window.claimWriteOnBoard, message =>
            {
                // The message is sent from the confirmation's callback; only a failed send is
                // reported to the window.
                ChangeState<ClanBoardMessageConfirmWindowState>().RegisterForResult<bool>(true, () => Game.ClanManager.SendBoardMessage(message, sent =>
                {
                    if (!sent)
                    {
                        window.OnBoardMessageSendFailed();
                    }
                }));
            }, 100);
            Dispatcher.RegisterEvent<ClanBoardMessageModel>(window.deleteBoardMessage, message => Game.ClanManager.DeleteBoardMessage(message, deleted => window.OnBoardMessageDeleted()), 100);
        }

        private void Search(SearchClanRequestModel search)
        {
            Game.ClanManager.SearchClans(search, window.SetupSearchResult);
        }

        private void OnCreateClan(CreateClanModel clan)
        {
            // The form's fields go to the manager one by one; the status decides the next state.
            Game.ClanManager.CreateClan(clan.Name, clan.Description, clan.Avatar, clan.Country, clan.ClanType, clan.RequiredTrophies, status =>
            {
                if (status == CreateClanReply.Status.OK)
                {
                    // The window is set up again before the created state opens over it.
                    SetupWindow();
                    ChangeState<ClanCreatedWindowState>().Setup(MyClan);
                }
                else
                {
                    // The reason is read as the apply results are, from the lockit under the status name.
                    ChangeState<ClanRequestFailedWindowState>().Setup(clan.Name, Lockit.GetLockit("createClanResult" + status));
                }
            });
        }

        private void OnLeaveClicked()
        {
            // The clan is left only if the quit state confirms.
            var state = ChangeState<QuitClanWindowState>();
            state.Setup(MyClan);
            // After leaving, the window is set up again from the manager's clan.
            state.onConfirm += () => Game.ClanManager.LeaveClan(SetupWindow);
        }
    }
}
