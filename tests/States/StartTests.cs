using Assets.Code.Model;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Proto;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.View.Windows;
using Tests.Gui;
using Xunit;

namespace Tests.States
{
    public class StartTests
    {
        [Fact]
        public void TheStartGoesThroughTheAssetsToTheMainScreenWhichShowsTheStoryQuestRewardThenTheBestOfferOnce()
        {
            // The offers come later than the main screen: the server tells them while the reward is shown.
            using (var session = MainscreenGame.Start(server => server.Handle<OfferPacksRequest>((client, request) => null)))
            {
                var game = session.Game;
                var machine = game.GameStateMachine;
                Assert.False(machine.HasState<LoginState>() || machine.HasState<WaitForAssetsState>());

                // As the main screen first resumes, the story quest the player has completed is claimed and its
                // reward shown.
                session.RunFramesUntil(() => machine.CurrentState is StoryQuestRewardState);
                Assert.NotNull(Inspector.Get<ClaimableRewardModel>(machine.CurrentState, "stateModel"));

                var offers = new OfferPacksMessage();
                offers.offerPackIds.AddRange(new[] { "offer_starter", "offer_gold" });
                session.Server.PushTo(game.PlayerManager.PlayerId, offers);
                session.RunFramesUntil(() => game.OfferPackManager.BestOfferPack != null);
                Assert.IsType<StoryQuestRewardState>(machine.CurrentState);

                // Back on the main screen, the best offer is shown, once.
                MainscreenGame.Tap(session.WindowOf<StoryQuestRewardWindow>(), "closeWindowEvent");
                Assert.IsType<OfferPackPopupState>(machine.CurrentState);
                Assert.Same(game.OfferPackManager.BestOfferPack, Inspector.Get<OfferPackModel>(machine.CurrentState, "stateModel"));
                MainscreenGame.Tap(session.WindowOf<OfferPackPopup>(), "closeWindowEvent");

                Assert.IsType<MainscreenWindowState>(machine.CurrentState);
            }
        }
    }
}
