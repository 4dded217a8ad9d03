/*
 * Screen for the player's clan that chains the events of its child panels (wall, board, clan
 * details, create, search, applications and clan pack) to its own public OrderedDelegate fields,
 * so outside code subscribes in one place. Awake does the chaining, and Setup then picks a tab set
 * from the player's clan membership and role, selects a first tab and fills the panels from the
 * model. Each tab change swaps every button icon between its active and inactive sprite and moves
 * the highlight background behind the selected button. AttachInitSearchTab can add a second
 * selection handler that asks, once, for the initial clan list when the search tab opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Managers;
using Assets.Code.Model;
using Assets.Code.Model.Clans;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Setting;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.StateMachines;
using Assets.Code.Utils;
using Assets.Code.View.Elements.Clans;
using Dallato;
using UnityEngine;
using UnityEngine.Serialization;

namespace Assets.Code.View.Windows
{
	public class ClanWindow : Window, ISetupable<ClanWindow.Model>
	{
		/// <summary>
		/// Raised with the player's own clan id and false when the wall's clan info is clicked.
		/// </summary>
		public OrderedDelegate<long, bool> info = new OrderedDelegate<long, bool>();

		[SerializeField] private ClanWindowTabButtons navigationBar;
		[SerializeField] private TabButtonDefinition[] tabs;

		[SerializeField] private ClanWallPanel wallPanel;
		[SerializeField] private ClanBoardPanel boardPanel;
		[SerializeField] private ClanDetailWindow clanInfoPanel;
		[SerializeField] private CreateClanPanelInjector createClanPanel;
		[SerializeField] private SearchClanPanelInjector searchClanPanel;
		[SerializeField] private ClanPackWindow clanPackPanel;

		/// <summary>
		/// The three lists used by Setup: not in a clan, Member role, and any other role.
		/// </summary>
		[SerializeField] private List<TabType> tabsWhenNotInClan;
		[SerializeField] private List<TabType> tabsWhenInClan;
		[SerializeField] private List<TabType> tabsWhenLeader;
		[SerializeField] private ClanApplicationPanelInjector applicationPanel;

		[SerializeField]
		private AlignWithWidget tabSelectionBG;

		/// <summary>
		/// Stored by Setup and read by OnTabSetup, FilterTab and the wall's clan info handler, so
		/// those need Setup to have run first.
		/// </summary>
		private Model model;

		public OrderedDelegate<ClanCardRequestWallMessage> donate = new OrderedDelegate<ClanCardRequestWallMessage>();
		public OrderedDelegate requestDonation = new OrderedDelegate();
		public OrderedDelegate<string> sendChat = new OrderedDelegate<string>();
		public OrderedDelegate<ClanEventModel> clanEventClicked = new OrderedDelegate<ClanEventModel>();

		public OrderedDelegate<CountryContentModel> chooseCountryClicked =
			new OrderedDelegate<CountryContentModel>();

		public OrderedDelegate<ClanAvatarContentModel> chooseAvatarClicked =
			new OrderedDelegate<ClanAvatarContentModel>();

		public OrderedDelegate<StateMachines.GameStateMachine.CreateClanModel> createClan = new OrderedDelegate<StateMachines.GameStateMachine.CreateClanModel>();
		public OrderedDelegate<SearchClanRequestModel> search = new OrderedDelegate<SearchClanRequestModel>();
		public OrderedDelegate<SearchClanRequestModel> advancedSearch = new OrderedDelegate<SearchClanRequestModel>();
		public OrderedDelegate<ClanModel> detailsClicked = new OrderedDelegate<ClanModel>();
		public OrderedDelegate<ClanApplicationModel, bool> applicationReply = new OrderedDelegate<ClanApplicationModel, bool>();
		public OrderedDelegate initClansRequired = new OrderedDelegate();
		public OrderedDelegate<ClanWallMessage> liked = new OrderedDelegate<ClanWallMessage>();
		public OrderedDelegate clanLeave = new OrderedDelegate();
		public OrderedDelegate clanSettings = new OrderedDelegate();
		public OrderedDelegate clanJoin = new OrderedDelegate();
		public OrderedDelegate<ClanMemberModel> clanPromote = new OrderedDelegate<ClanMemberModel>();
		public OrderedDelegate<ClanMemberModel> clanDemote = new OrderedDelegate<ClanMemberModel>();
		public OrderedDelegate<ClanMemberModel> clanDiscard = new OrderedDelegate<ClanMemberModel>();
		public OrderedDelegate<ClanMemberModel> clanOpenMemberProfile = new OrderedDelegate<ClanMemberModel>();
		public OrderedDelegate clanOpenChest = new OrderedDelegate();
		public OrderedDelegate writeBoardMessagesClicked = new OrderedDelegate();
		public OrderedDelegate<ClanBoardMessageModel> claimWriteOnBoard = new OrderedDelegate<ClanBoardMessageModel>();
		public OrderedDelegate<ClanBoardMessageModel> deleteBoardMessage = new OrderedDelegate<ClanBoardMessageModel>();
		public OrderedDelegate showClanEvent = new OrderedDelegate();
		

		protected override void Awake()
		{
			base.Awake();

			// Each panel event is chained to the window field of the same meaning, so subscribers
			// of the window hear the panel.
			wallPanel.donate += donate;
			wallPanel.requestDonation += requestDonation;
			wallPanel.sendChat += sendChat;
			// Opening the chest info only switches to the ClanPack tab and raises no event.
			wallPanel.chestInfoClicked += () => navigationBar.Select(TabType.ClanPack);
			// The clan id is read from the model when the click happens, so it follows the latest
			// Setup.
			wallPanel.clanInfoClicked += () => info.Invoke(model.myClanModel.Id, false);
			wallPanel.playerProfileClicked += OpenPlayerProfile;
			wallPanel.liked += msg => liked.Invoke(msg);
			wallPanel.clanEventClicked += clanEventClicked;

			createClanPanel.Component.chooseCountryClicked += chooseCountryClicked;
			createClanPanel.Component.chooseAvatarClicked += chooseAvatarClicked;
			createClanPanel.Component.createClan += createClan;

			searchClanPanel.Component.search += search;
			searchClanPanel.Component.advancedSearch += advancedSearch;
			searchClanPanel.Component.detailsClicked += detailsClicked;

			applicationPanel.Component.applicationReply += applicationReply;

			clanInfoPanel.leave += clanLeave;
			clanInfoPanel.settings += clanSettings;
			clanInfoPanel.join += clanJoin;
			clanInfoPanel.showProfile += clanOpenMemberProfile;
			clanInfoPanel.promote += clanPromote;
			clanInfoPanel.demote += clanDemote;
			clanInfoPanel.discard += clanDiscard;

			clanPackPanel.openChest += clanOpenChest;

			boardPanel.writeOnBoard += writeBoardMessagesClicked;
			boardPanel.claimWrite += claimWriteOnBoard;
			boardPanel.delete += deleteBoardMessage;
            
			// Per-button setup sets icons and badges, a selection change refreshes every icon, and
			// the external link raises showClanEvent.
			navigationBar.OnButtonSetup.Add<ClanWindowTabButtons, TabButtonWithNotification, TabType>(OnTabSetup);
			navigationBar.OnSelectionChanged.Add<ClanWindowTabButtons, TabType>((r, d) =>
				ShowCategory(d, true));
			navigationBar.OnExternalLinkClicked.Add<ClanWindowTabButtons, TabType>((r, d) => showClanEvent.Invoke());
		}

		/// <summary>
		/// Returns the active or inactive sprite from the definition whose data matches the type;
		/// every type passed in needs an entry in tabs, since First throws when nothing matches.
		/// </summary>
		private Sprite GetSpriteFromType(TabType type, bool active)
		{
			var btn = tabs.First(t => t.data == type);
			if (btn != null)
			{
				if (!active)
					return btn.sprite;
				return btn.spriteActive;
			}
			return null;
		}

		/// <summary>
		/// Sets the sprite on the SpriteQuadContent of the child named "tab-icon1"; does nothing
		/// when the sprite, the child or the component is missing.
		/// </summary>
		private void SetButtonIcon(TabButtonWithNotification button, Sprite sprite)
		{
			if (sprite != null)
			{
				var ext = button.transform.Find("tab-icon1");
				if (ext != null)
				{
					var img = ext.GetComponent<Dallato.SpriteQuadContent>();
					if (img != null)
						img.sprite = sprite;
				}
			}
		}

		/// <summary>
		/// Every button starts with its inactive icon; only the Applications tab shows the
		/// application counter, and all other tabs have their notifications cleared.
		/// </summary>
		private void OnTabSetup(ClanWindowTabButtons buttons, TabButtonWithNotification button, TabType type)
		{
			SetButtonIcon(button, GetSpriteFromType(type, false));
				
			if (type == TabType.Applications)
			{
				button.Notification.AddNotifications(model.applicationAmountCounter);
			}
			else
			{
				button.Notification.ClearNotifications();
			}
		}

		/// <summary>
		/// Gives the chosen tab its active sprite and all other tabs their inactive one; leaving
		/// the wall also hides the wall's request lure buttons.
		/// </summary>
		private void ShowCategory(TabType type, bool animate = false)
		{
			navigationBar.enumerateButtons<TabType>((button, buttonType) =>
			{
				if (buttonType == type)
				{
					SetButtonIcon(button, GetSpriteFromType(buttonType, true));
				}
				else
				{
					SetButtonIcon(button, GetSpriteFromType(buttonType, false));
				}
			});
			if (type != TabType.ClanWall)
			{
				wallPanel.HideRequestLureButtons();
			}
		}

		public void Setup(Model model)
		{
			this.model = model;
			// A non-null myClanModel means the player is in a clan; Member gets tabsWhenInClan and
			// any other role gets tabsWhenLeader.
			if (model.myClanModel != null)
			{
				if (model.myClanModel.Me.Role == RoleInClan.Member)
				{
					// The tab set is built before Select and HighlightTabSelection, which both
					// look up the button for the chosen tab.
					SetupTabs(tabsWhenInClan);
				}
				else
				{
					SetupTabs(tabsWhenLeader);
				}
				navigationBar.Select(TabType.ClanWall);
				HighlightTabSelection(TabType.ClanWall);
				wallPanel.SetupClanEvent(model.clanEventToShow);
				wallPanel.Setup(model.myClanModel);
				applicationPanel.Setup(model.myClanModel);
				boardPanel.Setup(model.myClanModel.Board);
				// The same clan fills both fields, so the detail and pack panels show the player's
				// own clan.
				clanInfoPanel.Setup(new ClanDetailWindow.Model
				{
					clanModel = model.myClanModel,
					myClanModel = model.myClanModel
				});
				clanPackPanel.Setup(new ClanPackWindow.Model
				{
					clanModel = model.myClanModel,
					myClanModel = model.myClanModel
				});
			}
			else
			{
				SetupTabs(tabsWhenNotInClan);
				navigationBar.Select(TabType.SearchClan);
				HighlightTabSelection(TabType.SearchClan);
			}
			// The create panel is set up in both branches, whether or not the player is in a clan.
			createClanPanel.Setup(model.settings);
		}

		/// <summary>
		/// Stops AttachInitSearchTab from adding the selection handler more than once.
		/// </summary>
		private bool initSearchTabAttached;
		/// <summary>
		/// Ensures initClansRequired fires at most once for this window.
		/// </summary>
		private bool searchInit = false;

		/// <summary>
		/// Runs the handler at once for the tab already selected, so the search list starts loading
		/// now if search is already showing.
		/// </summary>
		public void AttachInitSearchTab()
		{
			if (!initSearchTabAttached)
			{
				initSearchTabAttached = true;
				navigationBar.OnSelectionChanged.Add<ClanWindowTabButtons, TabType>(OnSelectionChanged);
			}
			OnSelectionChanged(navigationBar, navigationBar.GetSelected<TabType>());
		}

		private void OnSelectionChanged(ClanWindowTabButtons buttons, TabType tab)
		{
			// With no subscriber, searchInit stays false, so a later visit to the search tab can
			// still fire the request.
			if (tab == TabType.SearchClan && initClansRequired.Count > 0 && !searchInit)
			{
				searchInit = true;
				initClansRequired.Invoke();
			}
			if (tab == TabType.Board)
			{
				boardPanel.OnEnter();
			}
			HighlightTabSelection(tab);
		}

		public void ShowDonationReward(long requestId, ClaimableRewardModel reward)
		{
			wallPanel.ShowDonationReward(requestId, reward);
		}

		/// <summary>
		/// The highlight background is optional; when present, its AlignWithWidget target becomes
		/// the Widget of the selected tab's button.
		/// </summary>
		private void HighlightTabSelection(TabType tab)
		{
			if (tabSelectionBG == null)
			{
				return;
			}

			var buttonToHighlight = navigationBar.getButton(tab);
			tabSelectionBG.target = buttonToHighlight.GetComponent<Dallato.Widget>();
		}

		public void SetupCountry(CountryContentModel country)
		{
			createClanPanel.Component.SetupCountry(country);
		}

		public void SetupAvatar(ClanAvatarContentModel avatar)
		{
			createClanPanel.Component.SetupAvatar(avatar);
		}

		public void SetupSearchResult(IEnumerable<ClanModel> clans)
		{
			searchClanPanel.Component.SetupSearchResult(clans);
		}

		public void SetupAdvancedSearch(SearchClanRequestModel searchModel)
		{
			searchClanPanel.Component.SetupAdvancedSearch(searchModel);
		}

		public void WriteBoardMessage(ClanBoardMessageModel model)
		{
			boardPanel.WriteBoardMessage(model);
		}

		/// <summary>
		/// Both a failed send and a deletion reload the board model.
		/// </summary>
		public void OnBoardMessageSendFailed()
		{
			boardPanel.ReloadModel();
		}

		public void OnBoardMessageDeleted()
		{
			boardPanel.ReloadModel();
		}

		public void RemoveClanFromSearchList(long clanId)
		{
			searchClanPanel.Component.RemoveClan(clanId);
		}

		/// <summary>
		/// Hides every defined tab, then shows the definitions for the listed types in list order,
		/// skipping those FilterTab rejects; each listed type needs a definition.
		/// </summary>
		private void SetupTabs(IEnumerable<TabType> types)
		{
			navigationBar.HideTabs(tabs);
			navigationBar.SetupAutomatic(types.Where(FilterTab).Select(e => { return tabs.First(_e => _e.data == e); }),
				false);
		}

		private bool FilterTab(TabType tabType)
		{
			// The ClanEvent tab appears only when the model has a main clan event.
			if (tabType == TabType.ClanEvent && model.mainClanEvent == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Input to Setup; a null myClanModel means the player has no clan.
		/// </summary>
		public class Model
		{
			public ClanModel myClanModel;
			public ClanSettingsContentModel settings;
			public AmountNotification applicationAmountCounter;
			public ClanEventModel clanEventToShow;
			public ClanEventModel mainClanEvent;
		}

		public enum TabType
		{
			ClanInfo,
			ClanWall,
			CreateClan,
			SearchClan,
			Applications,
			ClanPack,
			Board,
			ClanEvent,
		}
        
		/// <summary>
		/// Links a tab type, held in data, to its inactive and active icons.
		/// </summary>
		[Serializable]
		public class TabButtonDefinition :
			DynamicRadioButtonDefinition<TabType>
		{
			public Sprite sprite;
			public Sprite spriteActive;
		}
	}
}
