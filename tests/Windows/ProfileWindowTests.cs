using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Model.Player;
using Assets.Code.Model.Quest;
using Assets.Code.View.Buttons;
using Assets.Code.View.Elements;
using Assets.Code.View.Elements.Profile;
using Assets.Code.View.Injectors;
using Assets.Code.View.Windows;
using Dallato;
using Tests.Content;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Windows
{
    /// <summary>
    /// The profile window on the player the server stand-in logs in, its prefab wired as the editor wires it: the tab
    /// buttons name the window's panels.
    /// </summary>
    public class ProfileWindowTests
    {
        /// <summary>
        /// Builds the window, wires each tab to its panel, sets up the settings radio buttons and
        /// the achievement bar's widget, then activates it.
        /// </summary>
        internal static ProfileWindow MakeWindow()
        {
            var window = Prefab.Make<ProfileWindow>();
            var tabs = new RadioButtonInjector[4];
            int i = 0;
            // The four tabs, in this order, become the tab buttons' array. Each one's panel is the
            // window's matching panel injector.
            foreach (var (tab, panel) in new (string, string)[]
            {
                ("profileTabInjector", "profilePanelInjector"),
                ("achievementTabInjector", "achievementPanelInjector"),
                ("fishCollectionTabInjector", "fishCollectionPanelInjector"),
                ("settingsTabInjector", "settingsPanelInjector")
            })
            {
                var tabInjector = Inspector.Get<TabButtonInjector>(window, tab);
                // The panel is read as object, so any panel type can be wired this way.
                Inspector.Set(tabInjector, "panel", Inspector.Get<object>(window, panel));
                tabs[i++] = tabInjector;
            }
            Inspector.Set(Inspector.Get<TabButtons>(window, "tabButtons"), "buttons", tabs);
            // The settings panel's unit buttons are its radio buttons.
            var settings = Inspector.Get<GameObject>(Inspector.Get<SettingsPanelInjector>(window, "settingsPanelInjector"), "prefab").GetComponent<SettingsPanel>();
            Inspector.Set(Inspector.Get<RadioButtons>(settings, "metricalSystemButtons"), "buttons",
                new[] { Inspector.Get<RadioButtonInjector>(settings, "kgsButton"), Inspector.Get<RadioButtonInjector>(settings, "lbsButton") });
            // An achievement slot's progress bar is a widget.
            var achievements = Inspector.Get<GameObject>(Inspector.Get<AchievementPanelInjector>(window, "achievementPanelInjector"), "prefab").GetComponent<AchievementPanel>();
            Inspector.Get<ProgressBar>(Inspector.Get<AchievementSlotElement>(achievements, "slotPrefab"), "progressBar").gameObject.AddComponent<Widget>();
            window.gameObject.SetActive(true);
            return window;
        }

        /// <summary>
        /// The model holds only the player and the achievements. Fisheries and settings stay unset,
        /// which hides those tabs.
        /// </summary>
        private static ProfileWindow.Model ModelOf(GameSession session)
        {
            var game = session.Game;
            return new ProfileWindow.Model
            {
                PlayerModel = game.PlayerManager.Player,
                Achievements = game.AchievementManager.Achievements
            };
        }

        [Fact]
        public void SetupShowsTheProfileHidesTheTabsWithoutModelsAndEachTabOpensItsPanelAlone()
        {
            using (var session = Duels.RankingAndBoosterTests.LoggedIn())
            {
                var window = MakeWindow();
                window.Setup(ModelOf(session));

                var profile = Inspector.Get<ProfilePanelInjector>(window, "profilePanelInjector");
                var achievements = Inspector.Get<AchievementPanelInjector>(window, "achievementPanelInjector");
                PlayerProfileModel player = session.Game.PlayerManager.Player.Profile;
                Assert.Equal((player.Name, player.Level.ToString()),
                    (Inspector.Get<TextContent>(profile.Component, "playerName").Text, Inspector.Get<TextContent>(profile.Component, "level").Text));
                // No fisheries and no settings: their tabs go; the achievements tab stays.
                Assert.False(Inspector.Get<FishCollectionTabButtonInjector>(window, "fishCollectionTabInjector").gameObject.activeSelf);
                Assert.False(Inspector.Get<SettingsTabButtonInjector>(window, "settingsTabInjector").gameObject.activeSelf);
                Assert.True(Inspector.Get<AchievementTabButtonInjector>(window, "achievementTabInjector").gameObject.activeSelf);

                window.OpenOnAchievementsTab();
                Assert.Equal((true, false), (achievements.gameObject.activeSelf, profile.gameObject.activeSelf));
                window.OpenOnProfileTab();
                Assert.Equal((false, true), (achievements.gameObject.activeSelf, profile.gameObject.activeSelf));

                // The window is destroyed inside the session, before the session is disposed.
                Object.DestroyImmediate(window.gameObject);
            }
        }

        [Fact]
        public void TheAchievementsBadgeCountsTheClaimableOnesAndATapOnOneAsksTheWindowToClaimIt()
        {
            using (var session = Duels.RankingAndBoosterTests.LoggedIn())
            {
                // The server's progress comes once the player is initialized.
                session.RunFramesUntil(() => session.Game.AchievementManager.Achievements.Any(a => a.IsClaimable));
                // At least one achievement must be claimable, which the wait above ensures.
                AchievementModel claimable = session.Game.AchievementManager.Achievements.First(a => a.IsClaimable);
                var window = MakeWindow();
                string claimed = null;
                window.claimAchievementRewards += id => claimed = id;
                window.Setup(ModelOf(session));

                var badge = Inspector.Get<Assets.Code.Gui.TemplatedInjectors.NotificationElementInjector>(window, "achievementTabNotificationElementInjector").Component;
                // The badge shows the number of claimable achievements, not a flag.
                Assert.Equal(session.Game.AchievementManager.Achievements.Count(a => a.IsClaimable).ToString(), Inspector.Get<TextContent>(badge, "amountText").Text);
                var panel = Inspector.Get<AchievementPanelInjector>(window, "achievementPanelInjector").Component;
                // The slot is found by its title text, which must equal the achievement's
                // translation id.
                ButtonTests.Press(Inspector.Get<Transform>(panel, "slotsParent").GetComponentsInChildren<AchievementSlotElement>()
                    .First(slot => Inspector.Get<LockitTextContent>(slot, "title").Text == claimable.Content.TranslationId));
                Assert.Equal(claimable.Id, claimed);

                Object.DestroyImmediate(window.gameObject);
            }
        }

        [Fact]
        public void TheCollectionsTabShowsTheActiveFisherysCollectionsAndATapOnOneAsksTheWindowToClaimIt()
        {
            using (var session = Duels.RankingAndBoosterTests.LoggedIn())
            {
                var window = MakeWindow();
                (FisheryModel fishery, string collection) claimed = (null, null);
                window.claimedFishCollectionReward += (fishery, collection) => claimed = (fishery, collection);
                ProfileWindow.Model model = ModelOf(session);
                // Only with the fisheries and their claimable counts given does the collections
                // tab get its models.
                model.FisheriesModel = session.Game.FisheryManager.AllFisheries.ToList();
                model.FisheriesClaimableCollectionsCountModel = session.Game.FisheryManager.AllClaimableCollectionsCountModel;
                window.Setup(model);

                var panel = Inspector.Get<FishCollectionPanelInjector>(window, "fishCollectionPanelInjector").Component;
                var rows = Inspector.Get<Transform>(panel, "rowsParent");
                // The bundled content must have at least one fishery with collections and one
                // without, or First throws.
                FisheryModel withCollection = model.FisheriesModel.First(f => f.Content.Collections.Count > 0);
                FisheryModel without = model.FisheriesModel.First(f => f.Content.Collections.Count == 0);
                window.SetActiveFishery(without);
                // Making a fishery without collections active leaves no rows.
                Assert.Empty(rows.GetComponentsInChildren<LockitTextContent>());
                window.SetActiveFishery(withCollection);
                var shown = rows.GetComponentsInChildren<LockitTextContent>();
                // The rows follow the order of the fishery's collections.
                Assert.Equal(withCollection.Content.Collections.Select(c => c.TranslationId), shown.Select(row => row.Text));
                ButtonTests.Press(shown[0]);
                // Pressing the first row claims the first collection, together with its fishery.
                Assert.Equal((withCollection, withCollection.Content.Collections.First().Id), claimed);

                Object.DestroyImmediate(window.gameObject);
            }
        }

        [Fact]
        public void TheSettingsPanelsChoicesReachTheWindowsListeners()
        {
            using (var session = Duels.RankingAndBoosterTests.LoggedIn())
            {
                var window = MakeWindow();
                bool nameAsked = false, terms = false;
                // The value is nullable, so a toggle that never fires can be told apart from one
                // reporting false.
                bool? sound = null;
                window.setPlayerName += () => nameAsked = true;
                window.soundButtonToggled += on => sound = on;
                // This event is a list taking listeners by Add, not an event taking them by +=.
                window.termsOfUseClicked.Add(() => terms = true);

                var settings = Inspector.Get<SettingsPanelInjector>(window, "settingsPanelInjector").Component;
                ButtonTests.Press(Inspector.Get<ButtonInjector>(settings, "setPlayerNameButton").Component);
                ButtonTests.Press(Inspector.Get<ButtonInjector>(settings, "soundButton").Component);
                // The terms button is a plain Button, not an injector.
                ButtonTests.Press(Inspector.Get<Button>(settings, "termsOfUseButton"));
                // The first press of the sound button reports on, as true.
                Assert.Equal((true, (bool?)true, true), (nameAsked, sound, terms));

                Object.DestroyImmediate(window.gameObject);
            }
        }

        [Fact]
        public void TheClanInvitationFollowsTheModelAndItsButtonInvitesTheShownPlayer()
        {
            using (var session = Duels.RankingAndBoosterTests.LoggedIn())
            {
                var window = MakeWindow();
                PlayerProfileModel invited = null;
                window.invite += profile => invited = profile;
                ProfileWindow.Model model = ModelOf(session);
                window.Setup(model);

                var panel = Inspector.Get<ProfilePanelInjector>(window, "profilePanelInjector").Component;
                var inviteButton = Inspector.Get<ButtonInjector>(panel, "inviteButton");
                var sent = Inspector.Get<GameObject>(panel, "invitationSent");
                // With no invitation possibility set, both the invite button and the "sent" mark
                // are hidden.
                Assert.Equal((false, false), (inviteButton.gameObject.activeSelf, sent.activeSelf));

                model.InvitationToClanPossibility = InvitationToClanPossibility.OK;
                // NotifyChanged updates the window from the changed model without another Setup.
                model.NotifyChanged();
                Assert.True(inviteButton.gameObject.activeSelf);
                ButtonTests.Press(inviteButton.Component);
                Assert.Same(session.Game.PlayerManager.Player.Profile, invited);

                // ALREADY_SENT swaps the button for the "sent" mark.
                model.InvitationToClanPossibility = InvitationToClanPossibility.ALREADY_SENT;
                model.NotifyChanged();
                Assert.Equal((false, true), (inviteButton.gameObject.activeSelf, sent.activeSelf));

                Object.DestroyImmediate(window.gameObject);
            }
        }
    }
}
