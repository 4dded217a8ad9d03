/*
 * Shows a player profile, either the local player's or someone else's.
 * ConvertStateModelToWindowModel keeps only active fisheries and flags the best-fish record only
 * when that fish exists and is visible. It builds a settings model only when preferences are
 * given, and stores the window model in a field so later server replies can change it. For another
 * player's profile, setup asks the server whether a clan invite is possible, and the invite button
 * sends one. A chosen tab is stored and reapplied after each window setup.
 */
using Assets.Code.Enums;
using Assets.Code.Model;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Duels;
using Assets.Code.Model.Item;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;
using Assets.Code.View.Elements.Items;
using Assets.Code.View.Elements.Profile;
using Assets.Code.View.Windows;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Code.StateMachines.GameStateMachine
{
    public class ProfileState : AdvancedWindowState<ProfileState, ProfileWindow, ProfileState.Model, ProfileWindow.Model>
    {
        /// <summary>
        /// Replaced on every conversion. Async replies mutate whichever model the field holds when
        /// they arrive, then call NotifyChanged.
        /// </summary>
        private ProfileWindow.Model model;
        /// <summary>
        /// The tab reapplied in SetupWindowTab; the Show*Tab methods set it.
        /// </summary>
        private PlayerProfileTab currentTab;

        protected override ProfileWindow.Model ConvertStateModelToWindowModel(Model stateModel)
        {
            // The invite state starts at NONE and changes only when a CanInvitePlayer or
            // InviteToClan reply arrives. With null preferences, SettingsModel is null.
            model = new ProfileWindow.Model
            {
                PlayerModel = stateModel.PlayerModel,
                Achievements = stateModel.Achievements,
                FisheriesModel = stateModel.FisheriesModel.Where(f => f.IsActive).ToList(),
                FisheriesClaimableCollectionsCountModel = stateModel.FisheriesClaimableCollectionsCountModel,
                FishRecordCaughtByPlayer = stateModel.PlayerModel.Profile.BestFish != null && stateModel.PlayerModel.Profile.BestFish.Fish != null && Game.FisheryManager.VisibleFish.IsFishVisible(stateModel.PlayerModel.Profile.BestFish.Fish.Id),
                SettingsModel = stateModel.preferences != null ? new SettingsPanel.Model(stateModel.preferences, stateModel.qualityLevel, stateModel.connectedWithFacebook, stateModel.changeNamePossible, Game.AccountManager.IsSocialLogged, Game.PlayerManager.PlayerNumber.ToString(), Game.PlayerManager.Player.Profile.Name, Game.AccountManager.IsAccountLinked) : null,
                InvitationToClanPossibility = InvitationToClanPossibility.NONE
            };
            return model;
        }

        protected override void SetupWindowImplementation()
        {
            base.SetupWindowImplementation();
            // The invite query is sent again on each window setup, after the base setup.
            ProcessPlayerInvitationToClan();
        }

        protected override void OnResumeState()
        {
            base.OnResumeState();
            window.invite += OnInviteButtonClicked;
        }

        protected override void OnPauseState()
        {
            base.OnPauseState();
            window.invite -= OnInviteButtonClicked;
        }

        private void ProcessPlayerInvitationToClan()
        {
            // For the local player no request is sent, so the invite state stays NONE.
            if(!IsMyProfile())
            {
                Game.ConnectionManager.SendDataAndRegister<CanInvitePlayerRequest, CanInvitePlayerReply>(new CanInvitePlayerRequest { invitedPlayerId = stateModel.PlayerModel.Profile.Id }, OnCanInviteReply);
            }
        }

        private void OnCanInviteReply(CanInvitePlayerReply reply)
        {
            // OK maps to OK and ALREADY_INVITED to ALREADY_SENT; any other status maps to
            // NOT_POSSIBLE. NotifyChanged then tells the model's listeners.
            switch(reply.status)
            {
                case CanInvitePlayerReply.Status.OK: 
                    model.InvitationToClanPossibility = InvitationToClanPossibility.OK;
                    break;
                case CanInvitePlayerReply.Status.ALREADY_INVITED:
                    model.InvitationToClanPossibility = InvitationToClanPossibility.ALREADY_SENT;
                    break;
                default:
                    model.InvitationToClanPossibility = InvitationToClanPossibility.NOT_POSSIBLE;
                    break;
            }
            model.NotifyChanged();
        }

        /// <summary>
        /// The parameter named model is the invitee's profile and hides the field of the same name.
        /// The invite is sent with an empty message.
        /// </summary>
        private void OnInviteButtonClicked(PlayerProfileModel model)
        {
            InviteToClanRequest invitation = new InviteToClanRequest
            {
                invitedPlayerId = model.Id,
                message = ""
            };
            Game.ConnectionManager.SendDataAndRegister<InviteToClanRequest, InviteToClanReply>(invitation, OnClanInvitationReply);
        }

        private void OnClanInvitationReply(InviteToClanReply reply)
        {
            // Only an OK reply changes the state, to ALREADY_SENT; other statuses leave it as it
            // was but still notify.
            if (reply.status == InviteToClanReply.Status.OK)
            {
                model.InvitationToClanPossibility = InvitationToClanPossibility.ALREADY_SENT;
            }
            model.NotifyChanged();
        }

        /// <summary>
        /// Compares the local player id with the id of the profile being shown.
        /// </summary>
        private bool IsMyProfile()
		{
            return Game.PlayerManager.PlayerId == stateModel.PlayerModel.Profile.Id;
        }

        protected override void OnWindowSetup()
        {
            base.OnWindowSetup();
            SetupWindowTab();
        }

        /// <summary>
        /// Stores the tab for SetupWindowTab, which OnWindowSetup calls, then sets the window up
        /// again.
        /// </summary>
        public void ShowAchievementsTab()
        {
            currentTab = PlayerProfileTab.ACHIEVEMENTS;
            SetupWindow();
        }

        public void ShowCollectionsTab()
        {
            currentTab = PlayerProfileTab.COLLECTIONS;
            SetupWindow();

        }

        public void ShowProfileTab()
        {
            currentTab = PlayerProfileTab.PROFILE;
            SetupWindow();
        }

        private void SetupWindowTab()
        {
            // With no window yet, nothing opens, but the stored tab is kept for a later setup.
            if (window != null)
            {
                switch (currentTab)
                {
                    case PlayerProfileTab.ACHIEVEMENTS:
                        window.OpenOnAchievementsTab();
                        break;
                    case PlayerProfileTab.COLLECTIONS:
                        window.OpenOnFishCollectionTab();
                        break;
                    case PlayerProfileTab.PROFILE:
                        window.OpenOnProfileTab();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// State-side input. MyProfileState fills it from the managers, and a null preferences
        /// field means no settings panel.
        /// </summary>
        public class Model
        {
            public PlayerModel PlayerModel;
            public IEnumerable<Assets.Code.Model.Quest.AchievementModel> Achievements;
            public List<FisheryModel> FisheriesModel;
            public GameObjectModel FisheriesClaimableCollectionsCountModel;
            public PlayerPreferences preferences;
            public QualityLevel qualityLevel;
            public bool connectedWithFacebook;
            public bool changeNamePossible;
        }
    }
}
