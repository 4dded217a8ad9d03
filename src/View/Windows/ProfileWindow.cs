/*
 * Tabbed profile window with profile, achievements, fish collection and settings tabs, each backed
 * by a panel injector. Setup feeds each panel from one Model and hides a tab's button when its
 * data is null. Awake subscribes to the panels' events and re-raises each one as an event or
 * OrderedDelegate of this window, so a controller only has to listen here. After Setup, model
 * updates refresh only the clan invitation element on the profile panel.
 */
using Assets.Code.Gui;
using Assets.Code.Model;
using Assets.Code.Model.Item;
using Assets.Code.Model.Player;
using Assets.Code.Model.Quest;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.Utils;
using Assets.Code.View.Elements.Profile;
using Assets.Code.View.Injectors;
using Dallato;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	public class ProfileWindow : TabbedWindow, ISetupable<ProfileWindow.Model>
	{
		/// <summary>
		/// Data for Setup. PlayerModel must be non-null because its Profile is read
		/// unconditionally. A null Achievements, a null FisheriesModel or claimable count, or a
		/// null SettingsModel hides the matching tab.
		/// </summary>
		public class Model : BaseUpdatableModel
		{
			public PlayerModel PlayerModel;

			public IEnumerable<AchievementModel> Achievements;

			public List<FisheryModel> FisheriesModel;

			public GameObjectModel FisheriesClaimableCollectionsCountModel;

			public bool FishRecordCaughtByPlayer;

			public SettingsPanel.Model SettingsModel;

			public InvitationToClanPossibility InvitationToClanPossibility;
		}

		public event Action<string> claimAchievementRewards;

		public event Action<FisheryModel, string> claimedFishCollectionReward;

		public event Action<bool> soundButtonToggled;

		public event Action<bool> musicButtonToggled;

		public event Action<bool> vibrationsButtonToggled;

		public event Action<bool> connectWithFacebookToggled;

		public event Action<string> measurmentSystemSelected;

		public event Action increaseQualityLevelButtonClicked;

		public event Action decreaseQualityLevelButtonClicked;

		public event Action setPlayerName;

		public event Action loginSocial;

		public event Action logoutSocial;

		public event Action connectSocial;

		public event Action openHelpCenter;

		public event Action sendFeedback;

		public event Action openFBGroup;

		/// <summary>
		/// These are public OrderedDelegate fields, not events. Awake binds the panel to their
		/// Invoke methods, so later handlers added to them are still reached.
		/// </summary>
		public OrderedDelegate openInstagram = new OrderedDelegate();

		/// <summary>
		/// Starts with an empty handler, so OnInvite can call it without the null check the other
		/// forwarders use.
		/// </summary>
		public event Action<PlayerProfileModel> invite = delegate
		{
		};

		public OrderedDelegate termsOfUseClicked = new OrderedDelegate();

		public OrderedDelegate adoClicked = new OrderedDelegate();

		public event Action languageButtonClicked;

		public event Action<bool> fbQualityHDButtonToggled;

		[SerializeField]
		private AchievementPanelInjector achievementPanelInjector;

		[SerializeField]
		private FishCollectionPanelInjector fishCollectionPanelInjector;

		[SerializeField]
		private ProfilePanelInjector profilePanelInjector;

		[SerializeField]
		private ProgressPanelInjector progressPanelInjector;

		[SerializeField]
		private SettingsPanelInjector settingsPanelInjector;

		[SerializeField]
		private AchievementTabButtonInjector achievementTabInjector;

		[SerializeField]
		private FishCollectionTabButtonInjector fishCollectionTabInjector;

		[SerializeField]
		private SettingsTabButtonInjector settingsTabInjector;

		[SerializeField]
		private ProfileTabButtonInjector profileTabInjector;

		[SerializeField]
		private Assets.Code.Gui.TemplatedInjectors.NotificationElementInjector fishCollectionTabNotificationElementInjector;

		[SerializeField]
		private Assets.Code.Gui.TemplatedInjectors.NotificationElementInjector achievementTabNotificationElementInjector;

		private Model model;

		public void Setup(Model model)
		{
			profilePanelInjector.Setup(model.PlayerModel.Profile);
			if (model.Achievements != null)
			{
				achievementPanelInjector.Setup(model.Achievements);
				// The counter is built from the full achievement list and drives the badge on the
				// achievements tab.
				AmountNotificationCounter amountNotificationCounter = new AmountNotificationCounter();
				amountNotificationCounter.Set(model.Achievements);
				achievementTabNotificationElementInjector.Component.Setup(amountNotificationCounter);
			}
			else
			{
				achievementTabInjector.gameObject.SetActive(false);
			}
			// Both the fisheries list and the claimable-count model are required; if either is
			// null, the whole tab is hidden.
			if (model.FisheriesModel != null && model.FisheriesClaimableCollectionsCountModel != null)
			{
				fishCollectionPanelInjector.Setup(model.FisheriesModel);
				// The claimable-count model is passed as the only notification source for the fish
				// collection tab badge.
				fishCollectionTabNotificationElementInjector.Component.SetNotifications(new AmountNotification[] { model.FisheriesClaimableCollectionsCountModel });
			}
			else
			{
				fishCollectionTabInjector.gameObject.SetActive(false);
			}
			if (model.SettingsModel != null)
			{
				settingsPanelInjector.Setup(model.SettingsModel);
			}
			else
			{
				settingsTabInjector.gameObject.SetActive(false);
			}
			profilePanelInjector.SetFishWasCaught(model.FishRecordCaughtByPlayer);
			// The progress panel is set up in every case, so it receives FisheriesModel even when
			// that is null and its tab is hidden.
			progressPanelInjector.Setup(model.FisheriesModel);
			SetupInviteElement(model.InvitationToClanPossibility);
			// The model is stored so that OnModelUpdate can read its current
			// InvitationToClanPossibility on each update.
			model.update += OnModelUpdate;
			this.model = model;
		}

		/// <summary>
		/// Only the invitation element is refreshed; the other panels keep what Setup gave them.
		/// </summary>
		private void OnModelUpdate()
		{
			SetupInviteElement(model.InvitationToClanPossibility);
		}

		private void SetupInviteElement(InvitationToClanPossibility invitationToClanPossibility)
		{
			profilePanelInjector.Component.SetupInvitationToClanElement(invitationToClanPossibility);
		}

		public void SetActiveFishery(FisheryModel fisheryModel)
		{
			fishCollectionPanelInjector.SetActiveFishery(fisheryModel);
		}

		/// <summary>
		/// Each of these tab openers selects the tab button's component; a tab hidden by Setup can
		/// still be passed to SelectTab.
		/// </summary>
		internal void OpenOnProfileTab()
		{
			SelectTab(profileTabInjector.Component);
		}

		public void OpenOnAchievementsTab()
		{
			SelectTab(achievementTabInjector.Component);
		}

		public void OpenOnFishCollectionTab()
		{
			SelectTab(fishCollectionTabInjector.Component);
		}

		public void OpenSettingsTab()
		{
			SelectTab(settingsTabInjector.Component);
		}

		public void ShowClaimAchievementRewardsAnimation(string achievementId)
		{
			achievementPanelInjector.ShowClaimRewardsAnimation(achievementId);
		}

		public void ShowClaimCollectionRewardsAnimation(string collectionId)
		{
			fishCollectionPanelInjector.ShowClaimRewardsAnimation(collectionId);
		}

		/// <summary>
		/// Subscriptions are made once in Awake, before any Setup, so forwarding works even for
		/// tabs that Setup later hides.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			achievementPanelInjector.claimRewards += OnClaimAchievementRewards;
			fishCollectionPanelInjector.claimRewards += OnClaimFishCollectionRewards;
			settingsPanelInjector.Component.soundButtonToggled += OnSoundButtonToggled;
			settingsPanelInjector.Component.musicButtonToggled += OnMusicButtonToggled;
			settingsPanelInjector.Component.vibrationsButtonToggled += OnVibrationButtonToggled;
			settingsPanelInjector.Component.connectWithFacebookToggled += OnConnectWithFacebookToggled;
			settingsPanelInjector.Component.measurementSystemSelected += OnMeasurementSystemSelected;
			settingsPanelInjector.Component.increaseQualityLevelButtonClicked += OnIncreaseQualityLevelButtonClicked;
			settingsPanelInjector.Component.decreaseQualityLevelButtonClicked += OnDecreaseQualityLevelButtonClicked;
			settingsPanelInjector.Component.setPlayerName += OnSetPlayerName;
			settingsPanelInjector.Component.loginSocial += OnLoginSocial;
			settingsPanelInjector.Component.logoutSocial += OnLogoutSocial;
			settingsPanelInjector.Component.connectSocial += OnConnectSocial;
			settingsPanelInjector.Component.openHelpCenter += OnOpenHelpCenter;
			settingsPanelInjector.Component.sendFeedback += OnSendFeedback;
			settingsPanelInjector.Component.openFBGroup += OnOpenFBGroup;
			// Each Add binds to the Invoke of the OrderedDelegate instance present at Awake, so
			// assigning a new instance to the field later would not be wired.
			settingsPanelInjector.Component.termsOfUseClicked.Add(new Action(termsOfUseClicked.Invoke));
			settingsPanelInjector.Component.adoClicked.Add(new Action(adoClicked.Invoke));
			settingsPanelInjector.Component.languageButtonClicked += OnLanguageButtonClicked;
			settingsPanelInjector.Component.fbQualityHDToggled += OnFBQualityHDToggled;
			// On the settings panel openInstagram is a regular event, so += is used here instead
			// of Add.
			settingsPanelInjector.Component.openInstagram += new Action(openInstagram.Invoke);
			profilePanelInjector.Component.invite += OnInvite;
		}

		private void OnInvite(PlayerProfileModel model)
		{
			invite(model);
		}

		/// <summary>
		/// The forwarders below follow one pattern: re-raise the panel's event with the same
		/// arguments only when this window's event has a handler.
		/// </summary>
		private void OnSetPlayerName()
		{
			if (setPlayerName != null)
			{
				setPlayerName();
			}
		}

		private void OnDecreaseQualityLevelButtonClicked()
		{
			if (decreaseQualityLevelButtonClicked != null)
			{
				decreaseQualityLevelButtonClicked();
			}
		}

		private void OnIncreaseQualityLevelButtonClicked()
		{
			if (increaseQualityLevelButtonClicked != null)
			{
				increaseQualityLevelButtonClicked();
			}
		}

		/// <summary>
		/// The string chosen on the settings panel passes through unchanged to
		/// measurmentSystemSelected.
		/// </summary>
		private void OnMeasurementSystemSelected(string obj)
		{
			if (measurmentSystemSelected != null)
			{
				measurmentSystemSelected(obj);
			}
		}

		private void OnLanguageButtonClicked()
		{
			if (languageButtonClicked != null)
			{
				languageButtonClicked();
			}
		}

		/// <summary>
		/// The toggle's new bool state is passed through as-is. The sound, music and vibration
		/// forwarders below do the same.
		/// </summary>
		private void OnConnectWithFacebookToggled(bool obj)
		{
			if (connectWithFacebookToggled != null)
			{
				connectWithFacebookToggled(obj);
			}
		}

		private void OnMusicButtonToggled(bool obj)
		{
			if (musicButtonToggled != null)
			{
				musicButtonToggled(obj);
			}
		}

		private void OnSoundButtonToggled(bool obj)
		{
			if (soundButtonToggled != null)
			{
				soundButtonToggled(obj);
			}
		}

		private void OnVibrationButtonToggled(bool obj)
		{
			if (vibrationsButtonToggled != null)
			{
				vibrationsButtonToggled(obj);
			}
		}

		private void OnClaimAchievementRewards(string achievementId)
		{
			if (claimAchievementRewards != null)
			{
				claimAchievementRewards(achievementId);
			}
		}

		/// <summary>
		/// Both the fishery and the collection id from the panel are passed on, so handlers know
		/// which fishery the collection belongs to.
		/// </summary>
		private void OnClaimFishCollectionRewards(FisheryModel fishery, string collectionId)
		{
			if (claimedFishCollectionReward != null)
			{
				claimedFishCollectionReward(fishery, collectionId);
			}
		}

		private void OnLoginSocial()
		{
			if (loginSocial != null)
			{
				loginSocial();
			}
		}

		private void OnLogoutSocial()
		{
			if (logoutSocial != null)
			{
				logoutSocial();
			}
		}

		private void OnConnectSocial()
		{
			if (connectSocial != null)
			{
				connectSocial();
			}
		}

		private void OnOpenHelpCenter()
		{
			if (openHelpCenter != null)
			{
				openHelpCenter();
			}
		}

		private void OnSendFeedback()
		{
			if (sendFeedback != null)
			{
				sendFeedback();
			}
		}

		private void OnOpenFBGroup()
		{
			if (openFBGroup != null)
			{
				openFBGroup();
			}
		}

		/// <summary>
		/// The panel's fbQualityHDToggled is re-raised under the different name
		/// fbQualityHDButtonToggled.
		/// </summary>
		private void OnFBQualityHDToggled(bool obj)
		{
			if (fbQualityHDButtonToggled != null)
			{
				fbQualityHDButtonToggled(obj);
			}
		}
	}
}
