using System.Linq;
using Assets.Code.Model.Clans;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.View.Windows;
using Tests.Gui;
using Xunit;

namespace Tests.States
{
    public class ClanRouteTests
    {
        [Fact]
        public void TheClanButtonOpensTheClansWhereAClansDetailShowsAMembersProfileAndAClanCreatedIsThePlayers()
        {
            using (var session = MainscreenGame.StartOnMainscreen())
            {
                var game = session.Game;
                // The clan and profile windows come from these prefabs once their states open, so
                // they are given before the first tap.
                MainscreenGame.GivePrefab(Windows.ClanWindowTests.MakeWindow());
                MainscreenGame.GivePrefab(Windows.ProfileWindowTests.MakeWindow());

                MainscreenGame.Tap(session.WindowOf<MainscreenWindow>(), "clanButtonClicked");
                session.RunFramesUntil(() => session.Current() is ClanWindowState);
                // Before a clan is created the player belongs to none.
                Assert.Null(game.ClanManager.MyClanModel);

                // A clan's info, from the server, and one of its members' profile.
                session.WindowOf<ClanWindow>().info.Invoke(1L, false);
                session.RunFramesUntil(() => session.Current() is ClanDetailWindowState);
                var detail = session.WindowOf<ClanDetailWindow>();
                // The member is looked up by name among those of the clan the detail state shows.
                ClanMemberModel marta = Inspector.Get<ClanModel>(session.Current(), "stateModel").Members.First(m => m.Profile.Name == "Marta");
                detail.showProfile.Invoke(marta);
                session.RunFramesUntil(() => session.Current() is ProfileState);
                Assert.Equal("Marta", Inspector.Get<ProfileWindow.Model>(session.WindowOf<ProfileWindow>(), "model").PlayerModel.Profile.Name);
                // Closing the profile, then the detail, in that order, goes back to the clan
                // window.
                MainscreenGame.Tap(session.WindowOf<ProfileWindow>(), "closeWindowEvent");
                MainscreenGame.Tap(session.WindowOf<ClanDetailWindow>(), "closeWindowEvent");
                Assert.IsType<ClanWindowState>(session.Current());

                // An open clan with the first avatar and country and no trophies needed; it
                // becomes the player's clan only once the server replies.
                session.WindowOf<ClanWindow>().createClan.Invoke(new CreateClanModel
                {
                    Name = "Bream Team",
                    Description = "",
                    Avatar = game.content.AllClanAvatars.First(),
                    Country = game.content.AllCountries.First(),
                    ClanType = TypeOfClan.Open,
                    RequiredTrophies = 0
                });
                session.RunFramesUntil(() => session.Current() is ClanCreatedWindowState);
                Assert.Equal("Bream Team", game.ClanManager.MyClanModel.Name);
            }
        }
    }
}
