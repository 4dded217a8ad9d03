using Assets.Code;
using Assets.Code.StateMachines.GameStateMachine;
using Tests.Content;
using Xunit;

namespace Tests.Managers
{
    public class RestartTests
    {
        [Fact]
        public void RestartStartsTheGameOverFromTheLogin()
        {
            using (var session = new GameSession(login: true))
            {
                Game first = session.Game;

                first.Restart("test");
                // One frame lets the restart take place.
                UnityEngine.Engine.Frame(0.02f);

                Game restarted = Game.Instance;
                Assert.NotSame(first, restarted);
                // Unity's overloaded == treats the destroyed Game as null, although the reference
                // is still held.
                Assert.True(first == null);
                // A new game, not logged in, logs in from the start.
                Assert.Null(restarted.PlayerManager.Player);
                // The new game has logged in by the time it waits for assets.
                session.RunFramesUntil(() => restarted.GameStateMachine.CurrentState is WaitForAssetsState);
                Assert.Equal("Angler", restarted.PlayerManager.Player.Profile.Name);
            }
        }
    }
}
