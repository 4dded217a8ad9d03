using System.Linq;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.View.Windows;
using Dallato;
using Xunit;

namespace Tests.States
{
    public class OfferPackRouteTests
    {
        [Fact]
        public void AnOfferPackTappedOpensItsPopupWhereBuyingItForMoneyStaysUnpaidAndGivesTheInputBack()
        {
            using (var session = MainscreenGame.StartOnMainscreen())
            {
                var game = session.Game;
                // The GUI's root, which the scene holds.
                new UnityEngine.GameObject("Root").AddComponent<Root>();
                var offers = new Assets.Code.Model.Proto.OfferPacksMessage();
                offers.offerPackIds.Add("offer_starter");
                session.Server.PushTo(game.PlayerManager.PlayerId, offers);
                session.RunFramesUntil(() => game.OfferPackManager.BestOfferPack != null);
                var starter = game.OfferPackManager.Offers.Single();
                Assert.True(starter.UseInAppPrice);

                MainscreenGame.Tap(session.WindowOf<MainscreenWindow>(), "offerPackClicked", starter);
                var popup = session.WindowOf<OfferPackPopup>();
                Assert.Same(starter, popup.OfferPack);
                int resources = game.PlayerManager.Player.Backpack.Boosters.Count();

                popup.Buy();
                session.RunFramesUntil(() => !Root.GetInstance().IsInputBlocked);
                Assert.IsType<OfferPackPopupState>(session.Current());
                Assert.Equal(resources, game.PlayerManager.Player.Backpack.Boosters.Count());
            }
        }
    }
}
