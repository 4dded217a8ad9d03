/*
 * Extends the profile screen for the local player with settings, social-account actions and reward
 * claims. OnStartState fills the window from live manager values and selects the current fishery.
 * OnResumeState subscribes handlers to window and manager events, and OnPauseState removes the
 * same set, so handlers run only while this state is resumed. Each handler writes a preference,
 * forwards to a manager, or switches to another state. Changes that alter shown data (quality
 * level, account link, social login, connection, name) rebuild the whole window model through
 * DoSetupWindowImplementation.
 */
using Assets.Code.Enums;
using Assets.Code.Model;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Content;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.StateMachines.Animations;
using Assets.Code.Utils;
using Assets.Code.Utils.Logging;
using Assets.Code.View.Windows.PlayerProfileTabs.Fisheries;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.StateMachines.GameStateMachine
{
    public class MyProfileState : ProfileState
    {
        /// <summary>
        /// Translation ids passed to the reload window that opens after the FB quality option
        /// changes.
        /// </summary>
        private const string reloadFBMessageTranslationId = "fbQualityChangedMessage";
        private const string reloadFBTitleTranslationId = "fbQualityChangedTitle";

        protected override void OnStartState()
        {
            base.OnStartState();
            // Builds a fresh model before the fishery is selected, so SetActiveFishery acts on the
            // newly set data.
            DoSetupWindowImplementation();
            window.SetActiveFishery(Game.FisheryManager.CurrentFisheryModel);
        }

        /// <summary>
        /// Each subscription here has a matching removal in OnPauseState. Subscribing without
        /// removing would add a second copy on the next resume, so the handler would run twice.
        /// </summary>
        protected override void OnResumeState()
        {
            base.OnResumeState();
            window.claimAchievementRewards += OnClaimAchievementsRewards;
            window.claimedFishCollectionReward += OnClaimedFishCollection;
            window.musicButtonToggled += ToggleMusic;
            window.soundButtonToggled += ToggleSound;
            window.vibrationsButtonToggled += ToggleVibrations;
            window.measurmentSystemSelected += OnMeasurementSystemClicked;
            window.increaseQualityLevelButtonClicked += IncreaseQualityLevel;
            window.decreaseQualityLevelButtonClicked += DecreaseQualityLevel;
            window.setPlayerName += OnSetPlayerName;
            window.connectWithFacebookToggled += OnConnectWithFacebookToggled;
            // These events come from game-wide managers, not from the window. Any quality or
            // account change refreshes the panel while this state is resumed, whatever caused it.
            Game.QualityManager.qualityLevelChanged += OnQualityLevelChanged;
            Game.AccountManager.accountLinkedChanged += OnAccountLinkedChanged;
            Game.AccountManager.socialLoginChanged += OnSocialLoginChanged;
            window.loginSocial += OnLoginSocial;
            window.logoutSocial += OnLogoutSocial;
            window.connectSocial += OnConnectSocial;
            window.openHelpCenter += OnOpenHelpCenter;
            window.sendFeedback += OnSendFeedback;
            window.openFBGroup += OnOpenFBGroup;
            // These two use Add and Remove instead of += and -=. The same method must be passed to
            // Remove in OnPauseState.
            window.termsOfUseClicked.Add(OnTermsOfServiceButtonClicked);
            window.adoClicked.Add(OnAdoClicked);
            window.languageButtonClicked += OnLanguageButtonClicked;
            window.fbQualityHDButtonToggled += ToggleFBQualityHD;
			window.openInstagram += OpenInstagram;
        }

        protected override void OnPauseState()
        {
            base.OnPauseState();
            window.claimAchievementRewards -= OnClaimAchievementsRewards;
            window.claimedFishCollectionReward -= OnClaimedFishCollection;
            window.musicButtonToggled -= ToggleMusic;
            window.soundButtonToggled -= ToggleSound;
            window.vibrationsButtonToggled -= ToggleVibrations;
            window.measurmentSystemSelected -= OnMeasurementSystemClicked;
            window.increaseQualityLevelButtonClicked -= IncreaseQualityLevel;
            window.decreaseQualityLevelButtonClicked -= DecreaseQualityLevel;
            window.setPlayerName -= OnSetPlayerName;
            window.connectWithFacebookToggled -= OnConnectWithFacebookToggled;
            Game.QualityManager.qualityLevelChanged -= OnQualityLevelChanged;
            Game.AccountManager.accountLinkedChanged -= OnAccountLinkedChanged;
            Game.AccountManager.socialLoginChanged -= OnSocialLoginChanged;
            window.loginSocial -= OnLoginSocial;
            window.logoutSocial -= OnLogoutSocial;
            window.connectSocial -= OnConnectSocial;
            window.openHelpCenter -= OnOpenHelpCenter;
            window.sendFeedback -= OnSendFeedback;
            window.openFBGroup -= OnOpenFBGroup;
            window.termsOfUseClicked.Remove(OnTermsOfServiceButtonClicked);
            window.adoClicked.Remove(OnAdoClicked);
            window.languageButtonClicked -= OnLanguageButtonClicked;
            window.fbQualityHDButtonToggled -= ToggleFBQualityHD;
			window.openInstagram -= OpenInstagram;
		}

        /// <summary>
        /// Looks up the content model for the active language, then opens the language chooser with
        /// all languages and that current one. ChangeState returns the new state, and Setup is
        /// called on it.
        /// </summary>
        private void OnLanguageButtonClicked()
        {
            LanguageContentModel currentLanguageModel = Game.content.GetLanguage(Game.LockitManager.GetLanguage());
            Assets.Code.View.Windows.ChooseLanguageWindow.Model model = new Assets.Code.View.Windows.ChooseLanguageWindow.Model
            {
                allLanguages = Game.content.AllLanguages,
                currentLanguage = currentLanguageModel
            };
            ChangeState<ChooseLanguageWindowState>().Setup(model);
        }

        /// <summary>
        /// Takes a full snapshot of player, achievements, fisheries, preferences, quality and
        /// account flags, and hands it to Setup. Every refresh rebuilds the whole model this way
        /// instead of patching single fields.
        /// </summary>
        private void DoSetupWindowImplementation()
        {
            Setup(new Model
            {
                PlayerModel = Game.PlayerManager.Player,
                Achievements = Game.AchievementManager.Achievements,
                FisheriesModel = Game.FisheryManager.FisheryModels,
                FisheriesClaimableCollectionsCountModel = Game.FisheryManager.AllClaimableCollectionsCountModel,
                preferences = Game.PlayerPreferencesManager.Preferences,
                qualityLevel = Game.QualityManager.QualityLevel,
                connectedWithFacebook = Game.PlayerManager.IsConnectedWithFacebook,
                changeNamePossible = Game.PlayerManager.IsNameChangePossible,
            });
        }

        /// <summary>
        /// Public so callers can open the settings tab directly. It is also used to reopen that tab
        /// after a quality change.
        /// </summary>
        public void ShowSettingsTab()
        {
            window.OpenSettingsTab();
        }

        /// <summary>
        /// The claim runs in order: the manager claims by id and passes the reward to the callback,
        /// RewardManager shows and claims it, and only then does the window play that achievement's
        /// animation.
        /// </summary>
        private void OnClaimAchievementsRewards(String achievementId)
        {
            Game.AchievementManager.ClaimAchievement(achievementId, reward =>
            {
                Game.RewardManager.ShowAndClaim(reward, () => { window.ShowClaimAchievementRewardsAnimation(achievementId); });
            });
        }

        /// <summary>
        /// Same flow as achievements, but the claim is keyed by fishery id plus collection id. The
        /// animation is chosen by collection id.
        /// </summary>
        private void OnClaimedFishCollection(FisheryModel fisheryModel, String collectionId)
        {
            Game.FishCollectionManager.ClaimFishCollection(fisheryModel.Id, collectionId, reward =>
            {
                Game.RewardManager.ShowAndClaim(reward, () => { window.ShowClaimCollectionRewardsAnimation(collectionId); });
            });
        }

        private void OnRequestFailed()
        {
        }

        private void OnMeasurementSystemClicked(String selected)
        {
            // The string from the window is stored as it comes. This method does no check against
            // known systems.
            Game.PlayerPreferencesManager.Preferences.MeasuremementSystem = selected;
            Log.Info(null, TAG, "Changed measurement system to " + selected);
        }

        /// <summary>
        /// Music and sound only write the preference here. The analytics value is read back from
        /// preferences after the write.
        /// </summary>
        private void ToggleMusic(Boolean toggled)
        {
            PlayerPreferences preferences = Game.PlayerPreferencesManager.Preferences;
            preferences.MusicEnabled = toggled;
            Game.AnalyticsManager.LogOptionChange("music", preferences.MusicEnabled);
        }

        private void ToggleSound(Boolean toggled)
        {
            PlayerPreferences preferences = Game.PlayerPreferencesManager.Preferences;
            preferences.SoundEnabled = toggled;
            Game.AnalyticsManager.LogOptionChange("sound", preferences.SoundEnabled);
        }

        private void ToggleVibrations(Boolean toggled)
        {
            PlayerPreferences preferences = Game.PlayerPreferencesManager.Preferences;
            preferences.VibrationsEnabled = toggled;
            // Unlike music and sound, vibration is also applied at once through VibrationManager,
            // in the direction of the new preference.
            if(preferences.VibrationsEnabled)
            {
                Game.VibrationManager.EnableVibrations();
            }
            else
            {
                Game.VibrationManager.DisableVibrations();
            }
            Game.AnalyticsManager.LogOptionChange("vibration", preferences.VibrationsEnabled);
        }

        /// <summary>
        /// The order is: store the preference, switch QualityManager to HD or SD, open the reload
        /// window, then log the value read back from preferences.
        /// </summary>
        private void ToggleFBQualityHD(Boolean toggled)
        {
            PlayerPreferences preferences = Game.PlayerPreferencesManager.Preferences;
            preferences.FBQualityHD = toggled;
            if (preferences.FBQualityHD)
            {
                Game.QualityManager.SetFBQualityHD();
            }
            else
            {
                Game.QualityManager.SetFBQualitySD();
            }
            OpenReloadWindow();
            Game.AnalyticsManager.LogOptionChange("fbQualityHD", preferences.FBQualityHD);
        }

        /// <summary>
        /// The model carries the two translation ids plus the "fbQualityHD" log message.
        /// ChangeState then moves to ReloadWindowState and sets it up with it.
        /// </summary>
        private void OpenReloadWindow()
        {
            Assets.Code.View.Windows.ReloadWindow.Model model = new Assets.Code.View.Windows.ReloadWindow.Model
            {
                messageTranslationId = reloadFBMessageTranslationId,
                titleTranslationId = reloadFBTitleTranslationId,
                logMessage = "fbQualityHD"
            };
            ChangeState<ReloadWindowState>().Setup(model);
        }

        /// <summary>
        /// Both only forward to QualityManager. The window refresh arrives through
        /// qualityLevelChanged, handled by OnQualityLevelChanged while this state is resumed.
        /// </summary>
        private void IncreaseQualityLevel()
        {
            Game.QualityManager.IncreaseQualityLevel();
        }

        private void DecreaseQualityLevel()
        {
            Game.QualityManager.DecreaseQualityLevel();
        }

        /// <summary>
        /// The level argument is not used; the new level is read from QualityManager during the
        /// rebuild. The settings tab is then opened so the user stays on it.
        /// </summary>
        private void OnQualityLevelChanged(QualityLevel qualityLevel)
        {
            DoSetupWindowImplementation();
            ShowSettingsTab();
        }
        
        /// <summary>
        /// The name window gets the minimum and maximum length from settings plus the current name.
        /// Its nameChanged event is wired to a full rebuild, so the profile shows the new name.
        /// </summary>
        private void OnSetPlayerName()
        {
            SetPlayerNameState state = ChangeState<SetPlayerNameState>();
            state.Setup(new Assets.Code.Model.Messages.ChangeNameMessage(Content.Settings.MinPlayerNameLength, Content.Settings.MaxPlayerNameLength, Game.PlayerManager.Player.Profile.Name));
            state.nameChanged += DoSetupWindowImplementation;
        }
        
        /// <summary>
        /// True connects and false disconnects. Both paths share the same callbacks, and on success
        /// the window model is rebuilt.
        /// </summary>
        private void OnConnectWithFacebookToggled(Boolean isToggled)
        {
            if (isToggled)
            {
                Game.FacebookManager.ConnectWithFacebook(OnConnectionWithFacebookChanged, OnConnectionWithFacebookChangeFailed);
            }
            else
            {
                Game.FacebookManager.DisconnectFromFacebook(OnConnectionWithFacebookChanged, OnConnectionWithFacebookChangeFailed);
            }            
        }

        private void OnConnectionWithFacebookChanged()
        {
            DoSetupWindowImplementation();
        }

        private void OnConnectionWithFacebookChangeFailed()
        {

        }

        /// <summary>
        /// The flag is ignored, and the rebuild reads the account state from the managers.
        /// </summary>
        private void OnAccountLinkedChanged(Boolean linked)
        {
            DoSetupWindowImplementation();
        }

        /// <summary>
        /// The flag is ignored here as well; IsSocialLogged is read again during the rebuild.
        /// </summary>
        private void OnSocialLoginChanged(Boolean logged)
        {
            DoSetupWindowImplementation();
        }

        private void OnLoginSocial()
        {
            Game.AccountManager.AuthenticateSocial(false, true);
        }

        private void OnLogoutSocial()
        {
            Game.AccountManager.LogOut(OnLogOutFinished);
        }

        private void OnLogOutFinished(bool success)
        {
        }

        private void OnConnectSocial()
        {
            Game.AccountManager.ConnectSocial();
        }

        private void OnOpenHelpCenter()
        {
            Game.ZendeskManager.ShowHelpCenter();
        }

        private void OnSendFeedback()
        {
            // Only switches state; the support subject state needs no setup model here.
            ChangeState<SupportApplicationSubjectState>();
        }

        private void OnOpenFBGroup()
        {
            Helper.OpenURL(Game.content.Settings.FacebookGroupLink);
        }

		private void OpenInstagram()
		{
			Helper.OpenURL(Content.Settings.InstagramUrl);
		}

        /// <summary>
        /// Both URLs are read from Lockit by key rather than from settings.
        /// </summary>
        private void OnTermsOfServiceButtonClicked()
        {
            Helper.OpenURL(Lockit.GetLockit("terms_of_use_url"));
        }

        private void OnAdoClicked()
        {
            Helper.OpenURL(Lockit.GetLockit("ado_url"));
        }

        /// <summary>
        /// ContextMenu adds this entry to the component's context menu in the Unity editor. It goes
        /// through ToggleFBQualityHD, so the preference, quality switch, reload window and
        /// analytics all happen as for a real toggle.
        /// </summary>
        [ContextMenu("SetHDQuality")]
        private void SetHDQuality()
        {
            ToggleFBQualityHD(true);
        }

        [ContextMenu("SetSDQuality")]
        private void SetSDQuality()
        {
            ToggleFBQualityHD(false);
        }
    }
}
