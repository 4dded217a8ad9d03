using Assets.Code;
using Assets.Code.Managers.Tutorial;
using Tests.Content;
using UnityEngine;
using Xunit;

namespace Tests.Managers
{
    public class TutorialTests
    {
        /// <summary>
        /// Goes through the login steps on the Game given, so a new Game can log in with the same
        /// session. Content is set up from the cached hash with no content reply.
        /// </summary>
        private static TutorialManager LogIn(GameSession session, Game game)
        {
            game.ContentManager.SetupWithContentReply(null, Assets.Code.Managers.ContentManager.GetCachedContentHash());
            game.PlayerManager.OnLoginReply(session.LoginReply());
            game.PlayerManager.ApplyLoginReply();
            session.RunFramesUntil(() => game.TutorialManager.Tutorial != null);
            return game.TutorialManager;
        }

        [Fact]
        public void TheTutorialStepIsKeptForTheNextLogin()
        {
            using (var session = new GameSession())
            {
                TutorialManager tutorial = LogIn(session, session.Game);
                Assert.Equal("ftue", tutorial.Tutorial.Id);
                Assert.Same(session.Game.PlayerManager.Player.Backpack.GetLure("pike_lure"), tutorial.LureToUpgrade);
                Assert.False(tutorial.FirstPartFinished);

                // After these two local steps, the first part counts as finished.
                tutorial.UpdateLocalStep("quest_claimed");
                tutorial.UpdateLocalStep("quest_open");
                session.RunFramesUntil(() => tutorial.FirstPartFinished);

                // The old Game is destroyed, so the new one can only know the step from what was
                // saved. One frame lets the new Game start.
                Object.DestroyImmediate(session.Game.gameObject);
                Game next = new GameObject("Game").AddComponent<Game>();
                Engine.Frame(0.02f);
                TutorialManager kept = LogIn(session, next);
                Assert.True(kept.FirstPartFinished);
            }
        }

        [Fact]
        public void TheLastStepEndsTheTutorial()
        {
            using (var session = new GameSession())
            {
                TutorialManager tutorial = LogIn(session, session.Game);
                // The last step ends the tutorial and clears the lure to upgrade.
                tutorial.UpdateLocalStep("quest_closed");
                session.RunFramesUntil(() => !tutorial.IsInTutorial);
                Assert.True(tutorial.FirstPartFinished);
                Assert.Null(tutorial.LureToUpgrade);
            }
        }
    }
}
