using System.Collections.Generic;
using Tests.Content;
using UnityEngine;
using Xunit;

namespace Tests.Managers
{
    public class TimerTests
    {
        [Fact]
        public void ATaskRunsOnTheFrameItsTimeRunsOut()
        {
            using (var session = new GameSession())
            {
                int runs = 0;
                // 0.09 s at 0.02 s a frame: after four frames only 0.08 s has passed. The fifth
                // frame reaches 0.10, so the task runs there.
                session.Game.TimerManager.AddTask(() => runs++, 0.09f, useUnscaledDeltaTime: false);
                for (int frame = 1; frame <= 4; frame++)
                {
                    Engine.Frame(0.02f);
                }
                Assert.Equal(0, runs);
                Engine.Frame(0.02f);
                Assert.Equal(1, runs);
                // A task runs once, not again on every later frame.
                Engine.Frame(0.02f);
                Assert.Equal(1, runs);
            }
        }

        [Fact]
        public void WhileGameTimeStandsStillOnlyUnscaledTasksRun()
        {
            using (var session = new GameSession())
            {
                var runs = new List<string>();
                session.Game.TimerManager.AddTask(() => runs.Add("game time"), 0.05f, useUnscaledDeltaTime: false);
                session.Game.TimerManager.AddTask(() => runs.Add("unscaled"), 0.05f, useUnscaledDeltaTime: true);
                // A timeScale of 0 stops scaled time. Unscaled time still passes 5 × 0.02 = 0.10
                // s, which is at least 0.05.
                Time.timeScale = 0f;
                try
                {
                    for (int frame = 0; frame < 5; frame++)
                    {
                        Engine.Frame(0.02f);
                    }
                }
                finally
                {
                    // timeScale is global, so it is reset in finally. Otherwise a failure would
                    // leave time stopped for other tests.
                    Time.timeScale = 1f;
                }
                Assert.Equal(new[] { "unscaled" }, runs);
                // The game-time task had 0 s so far. Three frames give 0.06 ≥ 0.05, while two
                // would give only 0.04.
                for (int frame = 0; frame < 3; frame++)
                {
                    Engine.Frame(0.02f);
                }
                Assert.Equal(new[] { "unscaled", "game time" }, runs);
            }
        }
    }
}
