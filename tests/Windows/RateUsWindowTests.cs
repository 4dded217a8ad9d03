using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.View.Windows;
using Dallato;
using Dallato.Input.Events;
using Tests.Content;
using Tests.Gui;
using Xunit;

namespace Tests.Windows
{
    public class RateUsWindowTests
    {
        [Fact]
        public void TheRatingShowsTheGemsRewardAndFiveStarsHandOffWhileFewerAskForTheCommentThatIsSent()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                var window = Prefab.Make<RateUsWindow>();
                window.gameObject.SetActive(true);
                int fiveStars = 0;
                string sent = null;
                window.fiveStar.Add(() => fiveStars++);
                window.send.Add(text => sent = text);
                // A press goes through the gesture handler on the button's component, the way a
                // player's tap reaches it.
                void Press(string button) => Util.GetGestureHandlers(Inspector.Get<ButtonInjector>(window, button).Component.gameObject).tap.Invoke(new TapInfo());

                // The gems reward's pack gives 10 gems and 50 coins.
                window.Setup(session.Game.content.GetReward("reward_gems"));
                // Only the gem count is shown: the 10 gems, not the pack's 50 coins.
                Assert.Equal("10", Inspector.Get<TextContent>(window, "rewardText").Text);

                Press("fiveStarButton");
                // Five stars are reported once, and the window stays in its basic state without
                // asking for a comment.
                Assert.Equal((1, RateUsWindowStateSwitch.State.BASIC), (fiveStars, Inspector.Get<RateUsWindowStateSwitch>(window, "stateSwitch").Current));
                Press("oneToFourStarButton");
                Assert.Equal(RateUsWindowStateSwitch.State.COMMENT, Inspector.Get<RateUsWindowStateSwitch>(window, "stateSwitch").Current);
                Inspector.Get<KeyboardInput>(window, "input").Text = "More pike, please";
                Press("sendButton");
                // The comment is sent as typed, and the earlier five-star count is not raised
                // again.
                Assert.Equal((1, "More pike, please"), (fiveStars, sent));
            }
        }
    }
}
