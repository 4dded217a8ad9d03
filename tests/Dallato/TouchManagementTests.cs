using System.Collections.Generic;
using Dallato;
using UnityEngine;
using Xunit;

namespace Tests.Dallato
{
    public class TouchManagementTests
    {
        [Fact]
        public void TouchInfoReportsEachPhaseOfATouchToItsListeners()
        {
            var seen = new List<string>();
            var touch = new TouchInfo { id = 4 };
            touch.onUpdate += ti => seen.Add(ti.id + " " + ti.phase + " " + ti.startPosition.x + "->" + ti.position.x);

            touch.phase = TouchInfo.Phase.Begin;
            touch.startPosition = touch.position = new Vector3(1, 2, 0);
            touch.Update();
            touch.phase = TouchInfo.Phase.Move;
            touch.position = new Vector3(3, 2, 0);
            touch.Update();
            touch.phase = TouchInfo.Phase.End;
            touch.position = new Vector3(5, 2, 0);
            touch.Update();

            Assert.Equal(new[] { "4 Begin 1->1", "4 Move 1->3", "4 End 1->5" }, seen);
        }

        [Fact]
        public void TweensMoveAndFadeAlongTheirCurveAndCallBackAtTheEnd()
        {
            var tweenerObject = new GameObject("tweener");
            var mover = new GameObject("mover");
            var fader = new GameObject("fader");
            try
            {
                tweenerObject.AddComponent<Tweener>();
                var widget = fader.AddComponent<Widget>();
                var curve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 0, 0));
                var done = new List<string>();

                Tweener.TweenPosition(mover, 2f, curve, Vector3.zero, new Vector3(8, 0, 0), () => done.Add("moved"));
                Tweener.TweenAlpha(fader, 2f, curve, 1f, 0f, () => done.Add("faded"));

                Engine.Frame(0.5f);
                Assert.Equal(1.25f, mover.transform.position.x, 3);
                Assert.Equal(0.84375f, widget.Color.a, 3);
                Assert.Empty(done);

                Engine.Frame(1.5f);
                Assert.Equal(8f, mover.transform.position.x, 3);
                Assert.Equal(0f, widget.Color.a, 3);
                Assert.Equal(new[] { "moved", "faded" }, done);

                Engine.Frame(1f);
                Assert.Equal(2, done.Count);
            }
            finally
            {
                Object.DestroyImmediate(tweenerObject);
                Object.DestroyImmediate(mover);
                Object.DestroyImmediate(fader);
            }
        }

        [Fact]
        public void KilledAndFinishedTweensLeaveTheOthersRunning()
        {
            var tweenerObject = new GameObject("tweener");
            var a = new GameObject("a");
            var b = new GameObject("b");
            var c = new GameObject("c");
            try
            {
                tweenerObject.AddComponent<Tweener>();
                var curve = AnimationCurve.Linear(0, 0, 1, 1);
                var done = new List<string>();
                var end = new Vector3(4, 0, 0);

                var first = Tweener.TweenPosition(a, 1f, curve, Vector3.zero, end, () => done.Add("a"));
                var middle = Tweener.TweenPosition(b, 1f, curve, Vector3.zero, end, () => done.Add("b"));
                Tweener.TweenPosition(c, 1f, curve, Vector3.zero, end, () =>
                {
                    done.Add("c");
                    Tweener.TweenPosition(c, 1f, curve, end, Vector3.zero, () => done.Add("c back"));
                });

                middle.Kill();
                middle.Kill();
                first.FinishImmediately();
                Assert.Equal(4f, a.transform.position.x, 3);

                Engine.Frame(1f);
                Assert.Equal(0f, b.transform.position.x, 3);
                Assert.Equal(new[] { "c" }, done);

                Engine.Frame(1f);
                Assert.Equal(0f, c.transform.position.x, 3);
                Assert.Equal(new[] { "c", "c back" }, done);
            }
            finally
            {
                Object.DestroyImmediate(tweenerObject);
                Object.DestroyImmediate(a);
                Object.DestroyImmediate(b);
                Object.DestroyImmediate(c);
            }
        }
    }
}
