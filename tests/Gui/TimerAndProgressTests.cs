using Thread = System.Threading.Thread;
using Assets.Code.Utils;
using Assets.Code.View.Elements;
using Dallato;
using UnityEngine;
using Xunit;

namespace Tests.Gui
{
    public class TimerAndProgressTests
    {
        [Fact]
        public void ATimerTextCountsDownToItsTimestampAndStopsAtZero()
        {
            var timer = new GameObject("timer").AddComponent<TimerTextContent>();

            timer.Timestamp = Timer.TimeFromStart + 2 * 86400 + 3 * 3600 + 4 * 60 + 4.5f;
            Assert.Equal("2d 03:04:05", timer.Text);

            timer.Timestamp = Timer.TimeFromStart + 100.5f;
            Engine.Frame(0f);
            Assert.Equal("00:01:41", timer.Text);
            Thread.Sleep(1100);
            Engine.Frame(0f);
            Assert.Equal("00:01:40", timer.Text);

            timer.Timestamp = Timer.TimeFromStart - 5f;
            Assert.Equal("00:00:00", timer.Text);

            Object.DestroyImmediate(timer.gameObject);
        }

        [Fact]
        public void AProgressBarFillsByWhereItsValueLiesBetweenMinAndMax()
        {
            var bar = new GameObject("bar");
            bar.AddComponent<Widget>().Width = 200f;
            var fill = new GameObject("fill").AddComponent<Widget>();
            var progress = bar.AddComponent<ProgressBar>();
            Inspector.Set(progress, "fill", fill);

            progress.MinValue = 100f;
            progress.MaxValue = 300f;
            progress.CurrentValue = 150f;
            Assert.Equal(50f, fill.Width);

            progress.CurrentValue = 400f;
            Assert.Equal(200f, fill.Width);

            progress.Setup(0f, 0f);
            Assert.Equal(0f, fill.Width);

            Object.DestroyImmediate(bar);
            Object.DestroyImmediate(fill.gameObject);
        }
    }
}
