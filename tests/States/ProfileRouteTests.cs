using System.Linq;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.View.Windows;
using Assets.Code.View.Elements.Profile;
using Dallato;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.States
{
    public class ProfileRouteTests
    {
        [Fact]
        public void TheStatusBarOpensThePlayersProfileWhereANewNameGoesToTheServerOnceAndAnotherLanguageAsksForAReload()
        {
            using (var session = MainscreenGame.StartOnMainscreen())
            {
                var game = session.Game;
                var profile = Windows.ProfileWindowTests.MakeWindow();
                // The settings panel lays its buttons out in a widget.
                var settings = Inspector.Get<GameObject>(Inspector.Get<SettingsPanelInjector>(profile, "settingsPanelInjector"), "prefab").GetComponent<SettingsPanel>();
                Inspector.Get<PackLayout>(settings, "packLayout").gameObject.AddComponent<Widget>();
                MainscreenGame.GivePrefab(profile);
                MainscreenGame.GivePrefab<SetPlayerNameWindow>();
                MainscreenGame.Tap(session.WindowOf<MainscreenWindow>().StatusBar, "showPlayerProfile");
                Assert.IsType<MyProfileState>(session.Current());

                MainscreenGame.Tap(session.WindowOf<ProfileWindow>(), "setPlayerName");
                Assert.IsType<SetPlayerNameState>(session.Current());
                MainscreenGame.Tap(session.WindowOf<SetPlayerNameWindow>(), "setPlayerName", "Pike Master");
                session.RunFramesUntil(() => session.Current() is MyProfileState);
                Assert.Equal("Pike Master", game.PlayerManager.Player.Profile.Name);
                // A name is set once: after it, changing the name is no longer possible.
                Assert.False(game.PlayerManager.IsNameChangePossible);

                // Another language is kept for the next start, which the reload window asks for.
                MainscreenGame.Tap(session.WindowOf<ProfileWindow>(), "languageButtonClicked");
                var languages = session.WindowOf<ChooseLanguageWindow>();
                // The reload window's prefab is given only now, before a language is chosen.
                MainscreenGame.GivePrefab<ReloadWindow>();
                var model = Inspector.Get<ChooseLanguageWindow.Model>(session.Current(), "stateModel");
                // The current language is the one the lockit manager uses.
                Assert.Same(game.content.GetLanguage(game.LockitManager.GetLanguage()), model.currentLanguage);
                // Any language but the current one.
                var other = model.allLanguages.First(l => l != model.currentLanguage);
                MainscreenGame.Tap(languages, "languageSelected", other);
                Assert.IsType<ReloadWindowState>(session.Current());
                // The chosen code goes to the preferences while the reload window is shown.
                Assert.Equal(other.Code, game.PlayerPreferencesManager.Preferences.Language);
            }
        }
    }
}
