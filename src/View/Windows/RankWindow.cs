/*
 * Drives a four-tab ranking window (duel, biggest fish, friends, clan) by forwarding child panel
 * and button events outward through its public delegates and filling each panel from a Model
 * passed to Setup. Setup and Start may arrive in either order: the model is stored, and DoSetup
 * runs only once the model is set and Start has marked the window ready. The duel tab has a
 * global/country mode held in duelGlobal. That mode picks which list and player entry are shown,
 * and each change is reported through duelRankingChanged so the caller can supply that ranking.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Duels;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.View.Elements;
using System.Linq;
using Assets.Code.Model.Ranking;
using Dallato;
using Assets.Code.Model.Clans;
using Assets.Code.View.TabbedPanels;
using Assets.Code.View.Elements.RankWindow;
using Assets.Code.Model.Content.Setting;
using Assets.Code.Gui;
using Assets.Code.View.Buttons;
using Assets.Code.View.Injectors;
using Assets.Code.Enums.Duels;

namespace Assets.Code.View.Windows {
	public class RankWindow : Window, ISetupable<RankWindow.Model> {
		public OrderedDelegate connectToFacebookClicked = new OrderedDelegate();

		public OrderedDelegate<DuelRankDownloadModel> duelRankingChanged = new OrderedDelegate<DuelRankDownloadModel>() ;
		public OrderedDelegate onBiggestFishShown = new OrderedDelegate();
		public OrderedDelegate onFriendsShown = new OrderedDelegate();
		public OrderedDelegate onClanRankingShown = new OrderedDelegate();
		public OrderedDelegate<FishRankingEntryModel> showFullRank = new OrderedDelegate<FishRankingEntryModel>();
		public OrderedDelegate<ClanModel> clanClicked = new OrderedDelegate<ClanModel>();

		/// <summary>
		/// The friends, fish and clan models may be null and their panels are then left as they
		/// were; a null DuelModel only switches the previous-league state.
		/// </summary>
		public class Model {
			public DuelRankingModel DuelModel;
			public FishRankingModel FishRankingModel;
			public FriendsRankingModel FriendsModel;
			public ClanRankingModel ClanRankingModel;
			public SettingsContentModel Settings;
			public bool IsConnectedToFB;
			/// <summary>
			/// Passed unchanged to the league info tooltip on every DoSetup.
			/// </summary>
			public int LastLeagueMinTrophies;
		}

		private Model model;
		[SerializeField] private DuelRankingPanel duelPanel;
		[SerializeField] private BiggestFishRankingPanel biggestFishPanel;
		[SerializeField] private FriendsRankingPanel friendsPanel;
		[SerializeField] private TabButtons tabButtons;
		[SerializeField] private TabButtonInjector duelButton;
		[SerializeField] private RankWindowPlayerEntryElementInjector duelPlayerElement;
		[SerializeField] private RadioButtons duelModelRadioButtons;
		[SerializeField] private RadioButtonInjector duelGlobalButton;
		[SerializeField] private PreviousLeagueStateSwitch previousLeagueStateSwitch;
		[SerializeField] private TimerTextContent timer;
		[SerializeField] private ButtonInjector connectToFacebookButton;
		[SerializeField] private RankWindowPlayerEntryElementInjector friendPlayerElement;
		[SerializeField] private PreviousRankElement[] previousLeagueElements;
		[SerializeField] private LeagueInfoTooltip leagueInfoTooltip;
		[SerializeField] private TabButtonInjector friendsRadioButton;
		[SerializeField] private TabButtonInjector biggestFishRadioButton;
		[SerializeField] private TabButtonInjector duelRadioButton;
		[SerializeField] private TabButtonInjector clanRadioButton;
		[SerializeField] private ClanRankingPanel clanRankingPanel;

		/// <summary>
		/// Looks up the biggest-fish element for fishId and returns its world position.
		/// </summary>
		public Vector3 GetElementPosition(string fishId) {
			return biggestFishPanel.GetElement(fishId).transform.position;
		}

		public void SetElementVisible(string fishId, bool visible) {
			biggestFishPanel.GetElement(fishId).gameObject.SetActive(visible);
		}

		/// <summary>
		/// Starts true, so the first fill shows the global list and the global player entry.
		/// </summary>
		private bool duelGlobal = true;

		protected override void Awake() {
			base.Awake();

			tabButtons.RegisterOnButtonSelectedCallback(OnTopTabSelected);

			duelModelRadioButtons.RegisterOnButtonSelectedCallback(OnDuelRankModeChanged);
			connectToFacebookButton.clicked += connectToFacebookClicked;

			// The window delegate's Invoke is what gets registered, so listeners added to
			// showFullRank later still receive the panel's calls.
			biggestFishPanel.showFullRank.Add(showFullRank.Invoke);
			clanRankingPanel.clanClicked += clanClicked;
		}

		protected override void Start() {
			base.Start();
			// The duel tab is selected as the starting tab.
			tabButtons.Select(duelButton.Component);
			// The flag is set before the model check, so a Setup that arrived before Start is
			// applied here, and any Setup after this applies at once.
			ready = true;
			if (model != null) {
				DoSetup();
			}
		}

		private bool ready;

		/// <summary>
		/// Before Start has run, this only stores the model; the fill happens in Start.
		/// </summary>
		public void Setup(Model windowModel) {
			model = windowModel;
			if (ready) {
				DoSetup();
			}
		}

		/// <summary>
		/// Refills every panel from the current model; it also runs again after each duel mode
		/// change.
		/// </summary>
		private void DoSetup() {
			SetupDuelRanking();
			SetupFishRanking();
			SetupFriendsRanking();
			SetupClanRanking();
			leagueInfoTooltip.Setup(model.LastLeagueMinTrophies);
		}

		private void SetupFriendsRanking() {
			if (model.FriendsModel == null) return;

			friendsPanel.Setup(new FriendsRankingPanel.Model(model.FriendsModel.FriendsRanking, model.IsConnectedToFB));
			friendPlayerElement.Setup(model.FriendsModel.PlayerRankingPlace);
		}

		/// <summary>
		/// With a non-empty PreviousLeague the state becomes CURRENT_LEAGUE, with an empty or null
		/// one NO_PREVIOUS_LEAGUE, and with no DuelModel at all PREVIOUS_LEAGUE.
		/// </summary>
		private void SetupDuelRanking() {
			if (model.DuelModel != null) {
				duelPanel.Setup(GetDuelPlayersList());
				// The player row follows the mode; if the matching entry is null the row is not
				// set up again and keeps what it showed before.
				if (duelGlobal) {
					if (model.DuelModel.PlayerRankingEntry != null) {
						duelPlayerElement.Setup(model.DuelModel.PlayerRankingEntry);
					}
				} else {
					if (model.DuelModel.PlayerLocalRankingEntry != null) {
						duelPlayerElement.Setup(model.DuelModel.PlayerLocalRankingEntry);
					}
				}
				if (model.DuelModel.PreviousLeague != null && model.DuelModel.PreviousLeague.Count > 0) {
					// Copied into a List for index access. Every display element is set, in order:
					// with 2 entries and 3 elements, elements 0 and 1 get entries and element 2
					// gets null.
					List<DuelRankingEntryModel> previousLeagueList = new List<DuelRankingEntryModel>(model.DuelModel.PreviousLeague);
					previousLeagueStateSwitch.Switch(PreviousLeagueStateSwitch.State.CURRENT_LEAGUE);

					for (int i = 0; i < previousLeagueElements.Length; i++) {
						previousLeagueElements[i].Setup(i < previousLeagueList.Count ? previousLeagueList[i] : null);
					}
				} else {
					previousLeagueStateSwitch.Switch(PreviousLeagueStateSwitch.State.NO_PREVIOUS_LEAGUE);
				}
				// The timer counts toward the duel model's TimeToEnd.
				timer.Timestamp = model.DuelModel.TimeToEnd;
			} else {
				previousLeagueStateSwitch.Switch(PreviousLeagueStateSwitch.State.PREVIOUS_LEAGUE);
			}
		}

		private void SetupFishRanking() {
			if (model.FishRankingModel == null) return;

			biggestFishPanel.Setup(model.Settings);
			biggestFishPanel.Setup(model.FishRankingModel);
		}

		private void SetupClanRanking() {
			if (model.ClanRankingModel != null) {
				clanRankingPanel.Setup(model.ClanRankingModel);
			}
		}

		/// <summary>
		/// Dereferences DuelModel without a check; it is only reached from SetupDuelRanking after
		/// its null test.
		/// </summary>
		private IEnumerable<DuelRankingEntryModel> GetDuelPlayersList() {
			return duelGlobal ? model.DuelModel.GlobalRanking : model.DuelModel.CountryRanking;
		}

		/// <summary>
		/// Any button other than the global one counts as country. The event is raised first and
		/// the redraw follows from the model already held, whether or not the caller has replaced
		/// it by then.
		/// </summary>
		private void OnDuelRankModeChanged(Gui.Button button) {
			duelGlobal = button == duelGlobalButton.Component;
			duelRankingChanged.Invoke(duelGlobal ? DuelRankDownloadModel.GLOBAL : DuelRankDownloadModel.COUNTRY);
			if (model != null) {
				DoSetup();
			}
		}

		/// <summary>
		/// Each tab raises its own notice. The duel tab reuses duelRankingChanged with the current
		/// mode, so coming back to it requests the mode last chosen.
		/// </summary>
		private void OnTopTabSelected(Gui.Button button) {
			if (button == friendsRadioButton.Component) onFriendsShown.Invoke();
			if (button == biggestFishRadioButton.Component) onBiggestFishShown.Invoke();
			if (button == duelRadioButton.Component) duelRankingChanged.Invoke(duelGlobal ? DuelRankDownloadModel.GLOBAL : DuelRankDownloadModel.COUNTRY);
			if (button == clanRadioButton.Component) onClanRankingShown.Invoke();
		}
	}
}
