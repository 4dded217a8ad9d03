/*
 * Runs the settings tab. Setup copies a Model snapshot of preferences and account state into
 * toggles, radio buttons, texts and button visibility, and Awake wires every control to a private
 * handler. The handlers change nothing themselves. They raise public events or invoke
 * OrderedDelegates, so an outside listener can apply the change and then call Setup or one of the
 * narrower setters again. Setup stores the snapshot before anything else, because the login text
 * reads it, and it relays out the pack last, after button visibility has settled.
 */
using System;
using Assets.Code.Utils;
using Dallato;
using Assets.Code.Enums;
using Assets.Code.Gui;
using Assets.Code.Model.Player;
using Assets.Code.Model;
using Assets.Code.View.Buttons;
using Assets.Code.View.Injectors;
using Assets.Code.View.TabbedPanels;
using UnityEngine;

namespace Assets.Code.View.Elements.Profile {
    public class SettingsPanel : TabbedWindowPanel<SettingsPanel.Model> {

        /// <summary>
        /// Immutable snapshot handed to Setup; every property has a private setter and is set only
        /// by the constructor.
        /// </summary>
        public class Model {
            public PlayerPreferences Preferences { get; private set; }
            public QualityLevel QualityLevel { get; private set; }
            public bool ConnectedWithFacebook { get; private set; }
			public bool NameChangePossible { get; private set; }
			public bool IsLoggedBySocial { get; private set; }
            public string PlayerId { get; private set; }
			public string PlayerName { get; private set; }
			public bool IsAccountLinked { get; private set; }
          

			/// <summary>
			/// The changeNamePossible argument lands in NameChangePossible.
			/// </summary>
			public Model(PlayerPreferences preferences, QualityLevel qualityLevel, bool connectedWithFacebook, bool changeNamePossible, bool isLoggedBySocial, string playerId, string playerName, bool isAccountLinked) {
                Preferences = preferences;
                QualityLevel = qualityLevel;
				ConnectedWithFacebook = connectedWithFacebook;
				NameChangePossible = changeNamePossible;
                IsLoggedBySocial = isLoggedBySocial;
                PlayerId = playerId;
				PlayerName = playerName;
				IsAccountLinked = isAccountLinked;
			}
        }

        #region Inspector
        [SerializeField]
        private ButtonInjector soundButton;
        [SerializeField]
        private ButtonInjector vibrationsButton;
        [SerializeField]
        private RadioButtonInjector kgsButton;
        [SerializeField]
        private RadioButtonInjector lbsButton;
        [SerializeField]
        private ButtonInjector connectWithFacebookButton;
        /// <summary>
        /// Radio group that holds the kilogram and pound buttons. Awake registers its selection
        /// callback, and Setup selects one of the two.
        /// </summary>
        [SerializeField]
        private RadioButtons metricalSystemButtons;

        [SerializeField]
        private ButtonInjector decreaseQualityButton;
        [SerializeField]
        private ButtonInjector increaseQualityButton;

        /// <summary>
        /// Developer block that shows the quality level. Awake hides it in production, while Setup
        /// still writes the quality label.
        /// </summary>
        [SerializeField]
        private GameObject devQualityPart;
        [SerializeField]
        private TextContent devQualityLabel;

        [SerializeField]
        private ButtonInjector setPlayerNameButton;

        [SerializeField]
        private TextContent playerIdText;

        [SerializeField]
        private TextContent loginText;
        [SerializeField]
        private TextContent loginTitle;

		[SerializeField]
		private ButtonInjector openHelpCenterButton;

		[SerializeField]
		private ButtonInjector sendFeedbackButton;

		[SerializeField]
		private ButtonInjector openFBGroupButton;

		[SerializeField]
		private ButtonInjector loginSocialButton;
		[SerializeField]
		private ButtonInjector gameCenterLoginButton;

		[SerializeField]
		private ButtonInjector logoutSocialButton;
		[SerializeField]
		private ButtonInjector logoutGameCenterButton;

		[SerializeField]
		private Assets.Code.Gui.Button termsOfUseButton;

        [SerializeField]
        private Assets.Code.Gui.Button adoButton;

        [SerializeField]
        private ButtonInjector languageButtonInjector;

        [SerializeField]
        private ButtonInjector fbQualityHDButton;

		/// <summary>
		/// Raised from plain Button clicks through lambdas that drop the button argument.
		/// </summary>
		public OrderedDelegate termsOfUseClicked = new OrderedDelegate();
		public OrderedDelegate adoClicked = new OrderedDelegate();

        [SerializeField]
        private PackLayout packLayout;

        [SerializeField]
        private GameObject[] elementsToDisableOnFacebook;
        [SerializeField]
        private GameObject[] elementsToEnableOnFacebook;
        
        [SerializeField]
        private GameObject[] elementsToDisableOnBazaar;
        [SerializeField]
        private GameObject[] elementsToEnableOnBazaar;

        [SerializeField]
        private ButtonInjector instagramButton;

        public OrderedDelegate openInstagram = new OrderedDelegate();

        #endregion


        #region Actions
        /// <summary>
        /// Each event is null until something subscribes, so every handler below checks it before
        /// raising it.
        /// </summary>
        public event Action<bool> soundButtonToggled;
		public event Action<bool> musicButtonToggled;
		public event Action<bool> vibrationsButtonToggled;
		public event Action<bool> connectWithFacebookToggled;
		public event Action<string> measurementSystemSelected;
        public event Action increaseQualityLevelButtonClicked;
        public event Action decreaseQualityLevelButtonClicked;
        public event Action setPlayerName;
		public event Action loginSocial;
		public event Action logoutSocial;
		public event Action connectSocial;
		public event Action openHelpCenter;
		public event Action sendFeedback;
		public event Action openFBGroup;
        public event Action languageButtonClicked;
        public event Action<bool> fbQualityHDToggled;
        private bool isAuthenticated = false;

        /// <summary>
        /// Last snapshot passed to Setup; SetupLoginText reads its account flag and player name
        /// from it.
        /// </summary>
        private Model data;

        #endregion

        protected void Awake() {
            if (Config.ProductionEnvironment == true) {
                devQualityPart.SetActive(false);
            }
            
            // Subscribing once in Awake means Setup can run many times without stacking handlers.
            soundButton.toggled += OnSoundButtonToggled;
            vibrationsButton.toggled += OnVibrationsButtonToggled;
            metricalSystemButtons.RegisterOnButtonSelectedCallback(OnMetricalSystemSelected);
            connectWithFacebookButton.toggled += OnConnectWithFacebookButtonToggled;
            decreaseQualityButton.clicked += OnDecreaseQualityButtonClicked;
            increaseQualityButton.clicked += OnIncreaseQualityButtonClicked;
            setPlayerNameButton.clicked += OnSetPlayerNameButtonClicked;
			loginSocialButton.clicked += OnLoginSocialClicked;
			// The platform login button shares the social login handler, and the two logout
			// buttons share one handler. Listeners therefore see one login event and one logout
			// event, whichever button was used.
			gameCenterLoginButton.clicked += OnLoginSocialClicked;

			logoutSocialButton.clicked += OnLogoutSocialClicked;
			logoutGameCenterButton.clicked += OnLogoutSocialClicked;

			openHelpCenterButton.clicked += OnOpenHelpCenterClicked;
			sendFeedbackButton.clicked += OnSendFeedbackClicked;
			openFBGroupButton.clicked += OnOpenFBGroupClicked;

			termsOfUseButton.clicked += ( ( button ) => {
				termsOfUseClicked.Invoke();
			} );

            adoButton.clicked += ( ( button ) => {
                adoClicked.Invoke();
            } );

            languageButtonInjector.clicked += OnLanguageButtonClicked;
            fbQualityHDButton.toggled += OnFBQualityHDButtonToggled;

            // The method group binds to the delegate object that openInstagram holds now, so
            // replacing that field later would not change what this button calls.
            instagramButton.clicked += openInstagram.Invoke;
        }

        public override void Setup(Model data) {
            this.data = data;
            soundButton.Component.SetToggle(data.Preferences.SoundEnabled);
            vibrationsButton.Component.SetToggle(data.Preferences.VibrationsEnabled);
            connectWithFacebookButton.Component.SetToggle(data.ConnectedWithFacebook);
            setPlayerNameButton.Component.SetEnabled(data.NameChangePossible);
            // Only IMPERIAL selects the pound button; any other system falls back to kilograms.
            if (data.Preferences.MeasuremementSystem == MeasurementSystem.IMPERIAL)
                metricalSystemButtons.Select(lbsButton.Component);
            else
                metricalSystemButtons.Select(kgsButton.Component);
            // Calls the QualityLevel overload, which only writes the developer label text.
            Setup(data.QualityLevel);
            fbQualityHDButton.Component.SetToggle(data.Preferences.FBQualityHD);

            playerIdText.Text = data.PlayerId;

			SetupLoginText();
			// Button visibility depends only on whether the account is linked.
			SetupSocialButtons(data.IsAccountLinked);

            packLayout.Revalidate();
        }

		/// <summary>
		/// Always uses the Android layout of the social buttons.
		/// </summary>
		private void SetupSocialButtons(bool isLinked) {
			SetupSocialButtonsForAndroid(isLinked);
		}

		private void SetupSocialButtonsForAndroid(bool isLinked) {
			// Exactly one of login and logout is visible: an unlinked account shows login and a
			// linked one shows logout. The platform-specific pair stays hidden.
			loginSocialButton.gameObject.SetActive(!isLinked);
			gameCenterLoginButton.gameObject.SetActive(false);

			logoutSocialButton.gameObject.SetActive(isLinked);	
			logoutGameCenterButton.gameObject.SetActive(false);
		}

		/// <summary>
		/// Mirror layout that uses the platform login and logout pair; here the logout button is
		/// visible when the account is linked, but disabled.
		/// </summary>
		private void SetupSocialButtonsForIOS(bool isLinked) {
			loginSocialButton.gameObject.SetActive(false);
			gameCenterLoginButton.gameObject.SetActive(!isLinked);

			logoutSocialButton.gameObject.SetActive(false);	
			logoutGameCenterButton.gameObject.SetActive(isLinked);

			logoutGameCenterButton.Component.SetEnabled(false);
		}			

		private void OnLoginSocialClicked() {
			if(loginSocial != null) loginSocial();
		}

		/// <summary>
		/// Also reached from the platform logout button.
		/// </summary>
		private void OnLogoutSocialClicked() {
			if(logoutSocial != null) logoutSocial();
		}

        private void OnLanguageButtonClicked() {
            if ( languageButtonClicked != null ) {
                languageButtonClicked();
            }
        }

        private void OnOpenHelpCenterClicked() {
			if(openHelpCenter != null) openHelpCenter();
		}

		private void OnSendFeedbackClicked() {
			if(sendFeedback != null) sendFeedback();
		}

        private void OnOpenFBGroupClicked() {
			if(openFBGroup != null) openFBGroup();
		}

		/// <summary>
		/// Picks the localisation keys by link state. When the account is not linked, only the body
		/// text has {USER_NAME} replaced with the player name; when it is linked, both body and
		/// title do.
		/// </summary>
		private void SetupLoginText()
		{
            string lockitKeyNotLinked = "settings_not_loged_by_social_android";
            string lockitKeyLinked = "settings_account_linked_android";

            string lockitTitleKeyNotLinked = "settings_game_center_connect_account_android";
            string lockitTitleKeyLinked = "settings_game_center_connect_account_android_linked";            

			if(data.IsAccountLinked == false)
            {
                // String.Replace with a null player name removes the placeholder rather than
                // throwing.
                loginText.Text = Lockit.GetLockit(lockitKeyNotLinked).Replace("{USER_NAME}", data.PlayerName);
                loginTitle.Text = Lockit.GetLockit(lockitTitleKeyNotLinked);
            }
            else{
                loginText.Text = Lockit.GetLockit(lockitKeyLinked).Replace("{USER_NAME}", data.PlayerName);
				loginTitle.Text = Lockit.GetLockit(lockitTitleKeyLinked).Replace("{USER_NAME}", data.PlayerName);
			}
		}

        /// <summary>
        /// Public overload, so callers can refresh the developer label after a quality change
        /// without a full Setup. The text ends with the enum value's name.
        /// </summary>
        public void Setup(QualityLevel qualityLevel) {
            devQualityLabel.Text = "Quality level: " + qualityLevel.ToString();
        }

        /// <summary>
        /// Updates only the name button's enabled state, the same call Setup makes from
        /// NameChangePossible.
        /// </summary>
        public void SetupSetPlayerNameButton(bool enabled) {
            setPlayerNameButton.Component.SetEnabled(enabled);
        }
        
        /// <summary>
        /// The kilogram button maps to METRIC; any other button in the group reports IMPERIAL.
        /// </summary>
        private void OnMetricalSystemSelected(Assets.Code.Gui.Button button) {
            if(measurementSystemSelected != null) 
                measurementSystemSelected(button == kgsButton.Component ? MeasurementSystem.METRIC : MeasurementSystem.IMPERIAL);
        }

		private void OnMusicButtonToggled(bool isToggled) {
			if(musicButtonToggled != null) musicButtonToggled(isToggled);
		}

		private void OnSoundButtonToggled(bool isToggled) {
			if(soundButtonToggled != null) soundButtonToggled(isToggled);
		}

        private void OnVibrationsButtonToggled(bool isToggled) {
			if(vibrationsButtonToggled != null) vibrationsButtonToggled(isToggled);
		}
        
        private void OnConnectWithFacebookButtonToggled(bool isToggled) {
			if(connectWithFacebookToggled != null) connectWithFacebookToggled(isToggled);
		}

        private void OnDecreaseQualityButtonClicked() {
            if(decreaseQualityLevelButtonClicked != null)
                decreaseQualityLevelButtonClicked();
        }

        private void OnIncreaseQualityButtonClicked() {
            if (increaseQualityLevelButtonClicked != null)
                increaseQualityLevelButtonClicked();
        }
        
        private void OnSetPlayerNameButtonClicked() {
            if (setPlayerName != null)
                setPlayerName();
        }

        /// <summary>
        /// Forwards the HD toggle state unchanged to fbQualityHDToggled.
        /// </summary>
        private void OnFBQualityHDButtonToggled(bool isToggled) {
            if(fbQualityHDToggled != null) {
                fbQualityHDToggled(isToggled);
            }
        }
        
    }
}
