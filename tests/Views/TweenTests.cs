using Assets.Code;
using Widget = Dallato.Widget;
using UnityEngine;
using Xunit;

namespace Tests.Views
{
    public class TweenTests
    {
        [Fact]
        public void ASequencesTweensRunOneAfterAnotherFromWhereTheLastLeftAndAnInterruptableOneIsCutShortByItsKind()
        {
            var widget = new GameObject("widget").AddComponent<Widget>();
            int finished = 0;
            TweenManager.Main.Add(widget, () => finished++,
                new PositionTween(TweenPositionMode.DallatoLocal, new Vector3(10f, 0f, 0f), 1f),
                new WaitTween(0.5f),
                new AlphaTween(TweenColorMode.DallatoWidget, 0f, 1f));

            // The position moves 10 over 1 second, so it reaches 5 after 0.5.
            Engine.Frame(0.5f);
            Assert.Equal(5f, widget.transform.localPosition.x, 3);
            Engine.Frame(0.5f);
            // At 1.0 the move ends; the wait of 0.5 then runs to 1.5 with alpha untouched.
            Engine.Frame(0.25f);
            Assert.Equal(10f, widget.transform.localPosition.x, 3);
            Assert.Equal(1f, widget.Color.a);
            Engine.Frame(0.25f);
            // Alpha runs from 1 to 0 over 1 second starting at 1.5, so it is 0.5 at 2.0.
            Engine.Frame(0.5f);
            Assert.Equal(0.5f, widget.Color.a, 3);
            Engine.Frame(0.5f);
            Assert.Equal(0f, widget.Color.a, 3);
            Assert.Equal(1, finished);

            bool cutShort = false;
            // This tween can be interrupted, and after 0.5 the widget is at 15, halfway from 10 to
            // 20.
            TweenManager.Main.Add(widget, () => cutShort = true, new PositionTween(TweenPositionMode.DallatoLocal, new Vector3(20f, 0f, 0f), 1f, true));
            Engine.Frame(0.5f);
            // Adding a position tween cuts the running one short and calls its callback. The new
            // move, from 15 to 0, gives 7.5 after 0.5.
            TweenManager.Main.Add(widget, new PositionTween(TweenPositionMode.DallatoLocal, Vector3.zero, 1f));
            Assert.True(cutShort);
            Engine.Frame(0.5f);
            Assert.Equal(7.5f, widget.transform.localPosition.x, 3);

            Engine.Shutdown();
        }
    }
}
