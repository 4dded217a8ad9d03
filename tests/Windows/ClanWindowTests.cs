using System.Collections.Generic;
using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Managers;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Content;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.Utils;
using Assets.Code.View.Elements;
using Assets.Code.View.Elements.Clans;
using Assets.Code.View.Windows;
using Dallato;
using Tests.Clans;
using Tests.Content;
using Tests.Gui;
using UnityEngine;
using Xunit;
using TabType = Assets.Code.View.Windows.ClanWindow.TabType;

namespace Tests.Windows
{
    /// <summary>
    /// The clan window's own logic, on a window given the children its fields name, its tab definitions and a tab
    /// button prefab; the clans are those of the server stand-in (Data/clans.json).
    /// </summary>
    public class ClanWindowTests
    {
        internal static ClanWindow MakeWindow()
        {
            var window = Prefab.Make<ClanWindow>();
            // The navigation bar builds one button per tab from this prefab.
            var button = Prefab.Make<TabButtonWithNotificationInjector>();
            Inspector.Set(Inspector.Get<ClanWindowTabButtons>(window, "navigationBar"), "buttonPrefab", button.gameObject);
            // Each tab maps to the window field that names its panel. ClanEvent has no panel, so
            // its definition gets a null game object.
            var panels = new Dictionary<TabType, string>
            {
                { TabType.ClanInfo, "clanInfoPanel" }, { TabType.ClanWall, "wallPanel" }, { TabType.CreateClan, "createClanPanel" },
                { TabType.SearchClan, "searchClanPanel" }, { TabType.Applications, "applicationPanel" }, { TabType.ClanPack, "clanPackPanel" },
                { TabType.Board, "boardPanel" }, { TabType.ClanEvent, null }
            };
            Inspector.Set(window, "tabs", panels.Select(p => new ClanWindow.TabButtonDefinition
            {
                data = p.Key,
                gameObject = p.Value == null ? null : Inspector.Get<Component>(window, p.Value).gameObject
            }).ToArray());
            // The tests expect the first tab of each list to be the one selected by Setup:
            // SearchClan outside a clan, ClanWall inside one.
            Inspector.Set(window, "tabsWhenNotInClan", new List<TabType> { TabType.SearchClan, TabType.CreateClan });
            Inspector.Set(window, "tabsWhenInClan", new List<TabType> { TabType.ClanWall, TabType.ClanInfo, TabType.ClanPack, TabType.Board, TabType.ClanEvent });
            // Only the leader's list has Applications.
            Inspector.Set(window, "tabsWhenLeader", new List<TabType> { TabType.ClanWall, TabType.ClanInfo, TabType.Applications, TabType.ClanPack, TabType.Board, TabType.ClanEvent });
            // The wall's elements are laid out by their widgets' sizes, and all are in view.
            var wallPanel = Inspector.Get<ClanWallPanel>(window, "wallPanel");
            Inspector.Set(Inspector.Get<VirtualElementGroup>(wallPanel, "virtualGroup"), "viewport", null);
            Inspector.Get<Component>(wallPanel, "messagePrefab").gameObject.AddComponent<Widget>();
            Inspector.Get<Component>(wallPanel, "requestPrefab").gameObject.AddComponent<Widget>();
            // The window is activated only once every field above is set.
            window.gameObject.SetActive(true);
            return window;
        }

        [Fact]
        public void OutsideAClanTheWindowAsksForTheClanListOnceAndGivesOutASearchAndANewClan()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                ContentModel content = session.Game.content;
                ClanWindow window = MakeWindow();
                var navigationBar = Inspector.Get<ClanWindowTabButtons>(window, "navigationBar");
                int asked = 0;
                // This counts how often the clan list is asked for.
                window.initClansRequired += () => asked++;
                SearchClanRequestModel searched = null;
                window.search += model => searched = model;
                CreateClanModel created = null;
                window.createClan += model => created = model;

                // Without a clan model, the window takes the tabs for a player outside a clan, so
                // there is no wall button.
                window.Setup(new ClanWindow.Model { settings = content.ClanSettings });
                Assert.Equal(TabType.SearchClan, navigationBar.GetSelected<TabType>());
                Assert.Null(navigationBar.getButton(TabType.ClanWall));
                Assert.NotNull(navigationBar.getButton(TabType.CreateClan));
                Assert.True(Inspector.Get<Component>(window, "searchClanPanel").gameObject.activeSelf);
                Assert.False(Inspector.Get<Component>(window, "createClanPanel").gameObject.activeSelf);

                // Over the attach and the switch away and back, the clan list must be asked for
                // just once.
                window.AttachInitSearchTab();
                navigationBar.Select(TabType.CreateClan);
                navigationBar.Select(TabType.SearchClan);
                Assert.Equal(1, asked);

                SearchClanPanel search = Inspector.Get<SearchClanPanelInjector>(window, "searchClanPanel").Component;
                // The advanced search starts from an empty request, and the typed name then fills
                // it.
                window.SetupAdvancedSearch(new SearchClanRequestModel());
                Inspector.Get<KeyboardInputInjector>(search, "nameInput").Component.Text = "pike";
                ButtonTests.Press(Inspector.Get<ButtonInjector>(search, "searchButton").Component);
                Assert.Equal("pike", searched.Name);

                CreateClanPanel create = Inspector.Get<CreateClanPanelInjector>(window, "createClanPanel").Component;
                Inspector.Get<KeyboardInputInjector>(create, "nameInput").Component.Text = "Pike Hunters";
                ButtonTests.Press(Inspector.Get<ButtonInjector>(create, "createButton").Component);
                // No avatar or country chosen yet.
                Assert.Null(created);
                // Avatar 2 and country 49 are taken from the bundled content by id.
                window.SetupAvatar(content.GetClanAvatar(2));
                window.SetupCountry(content.GetCountry(49));
                ButtonTests.Press(Inspector.Get<ButtonInjector>(create, "createButton").Component);
                // Nothing else was set on the form, so the clan is open and needs 0 trophies.
                Assert.Equal(("Pike Hunters", 2, 49, TypeOfClan.Open, 0), (created.Name, created.Avatar.Id, created.Country.Id, created.ClanType, created.RequiredTrophies));

                Object.DestroyImmediate(window.gameObject);
            }
        }

        [Fact]
        public void InAClanAMemberSeesTheWallsChatAndCardRequestsWhichFollowTheDonationsAndTheChestInfoOpensTheChestTab()
        {
            using (GameSession session = ClanGame.Start())
            {
                ClanManager clans = session.Game.ClanManager;
                // The player joins before the window is made, so Setup sees a clan model.
                ClanGame.Join(session);
                ClanWindow window = MakeWindow();
                var navigationBar = Inspector.Get<ClanWindowTabButtons>(window, "navigationBar");
                ClanCardRequestWallMessage donated = null;
                window.donate += request => donated = request;

                // A count of 3 is given for the applications badge, which a member has no tab for.
                window.Setup(new ClanWindow.Model { myClanModel = clans.MyClanModel, settings = session.Game.content.ClanSettings, applicationAmountCounter = new SimpleAmountNotification(3) });
                Assert.Equal(TabType.ClanWall, navigationBar.GetSelected<TabType>());
                // A member has no applications tab, and no clan event runs for the event tab.
                Assert.Null(navigationBar.getButton(TabType.Applications));
                Assert.Null(navigationBar.getButton(TabType.ClanEvent));
                Assert.NotNull(navigationBar.getButton(TabType.Board));

                var wall = Inspector.Get<VirtualElementGroup>(Inspector.Get<ClanWallPanel>(window, "wallPanel"), "virtualGroup");
                // The wall's elements keep the wall's order: a chat message first, then a card
                // request.
                var objects = wall.elements.Select(wall.GetGameObject).ToList();
                var chat = objects[0].GetComponent<ClanWallMessageElement>();
                Assert.Equal(("Marta", "Welcome to Open Waters!", "1"), (Inspector.Get<TextContent>(chat, "authorName").Text, Inspector.Get<TextContent>(chat, "text").Text, Inspector.Get<TextContent>(chat, "likes").Text));
                var request = objects[1].GetComponent<ClanCardRequestElement>();
                Assert.Equal(("Jonas", "1/5"), (Inspector.Get<TextContent>(request, "authorName").Text, Inspector.Get<TextContent>(request, "progress").Text));

                ButtonTests.Press(Inspector.Get<ButtonInjector>(request, "donateButton").Component);
                // The donate event hands over the wall's own message object, not a copy.
                Assert.Same(clans.MyClanModel.Wall[1], donated);
                bool given = false;
                // The donation goes through the manager, and the element's progress must follow
                // from 1/5 to 2/5 without a new Setup.
                clans.Donate(donated, status => given = true);
                session.RunFramesUntil(() => given);
                Assert.Equal("2/5", Inspector.Get<TextContent>(request, "progress").Text);

                // The chest info button on the wall switches to the ClanPack tab, hiding the wall
                // panel.
                ButtonTests.Press(Inspector.Get<ButtonInjector>(Inspector.Get<ClanWallPanel>(window, "wallPanel"), "chestInfoButton").Component);
                Assert.Equal(TabType.ClanPack, navigationBar.GetSelected<TabType>());
                Assert.True(Inspector.Get<Component>(window, "clanPackPanel").gameObject.activeSelf);
                Assert.False(Inspector.Get<Component>(window, "wallPanel").gameObject.activeSelf);

                Object.DestroyImmediate(window.gameObject);
            }
        }

        [Fact]
        public void ALeadersApplicationsTabCountsTheApplications()
        {
            using (GameSession session = ClanGame.Start())
            {
                ClanManager clans = session.Game.ClanManager;
                bool created = false;
                // The player creates the clan, so the window shows the leader's tabs, with
                // Applications.
                clans.CreateClan("Pike Hunters", "", session.Game.content.GetClanAvatar(2), session.Game.content.GetCountry(49), TypeOfClan.OnRequest, 0, status => created = true);
                session.RunFramesUntil(() => created);
                ClanWindow window = MakeWindow();
                var navigationBar = Inspector.Get<ClanWindowTabButtons>(window, "navigationBar");

                window.Setup(new ClanWindow.Model { myClanModel = clans.MyClanModel, settings = session.Game.content.ClanSettings, applicationAmountCounter = new SimpleAmountNotification(3) });
                NotificationElement applications = navigationBar.getButton(TabType.Applications).Notification;
                // The counter of 3 given to Setup shows as "3" on the applications button.
                Assert.Equal("3", Inspector.Get<TextContent>(applications, "amountText").Text);
                NotificationElement board = navigationBar.getButton(TabType.Board).Notification;
                // The board badge stays hidden.
                Assert.False(Inspector.Get<Assets.Code.Gui.StateSwitches.ElementVisibilityStateSwitch>(board, "badgeVisibility").Visible);

                Object.DestroyImmediate(window.gameObject);
            }
        }
    }
}
