using Assets.Code.Enums;
using Assets.Code.Gui.Transition;
using Assets.Code.Managers.Windows;
using Assets.Code.StateMachines.CoreStateMachine;
using Assets.Code.Utils;
using Assets.Code.View.Windows;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Windows
{
    public class WindowManagerTests
    {
        [Fact]
        public void AWindowOpenedByTypeIsOnTopUnderTheThrobberAndClosesBackToTheOneBelow()
        {
            // Windows are parented under whichever object carries the WINDOW layer tag.
            var layer = new GameObject("windows") { tag = WindowLayerUtils.GetWindowLayerTag(WindowLayer.WINDOW) };
            var manager = new GameObject("game").AddComponent<WindowManager>();

            var below = manager.CreateAndAddWindow(manager.LoadWindow<ServerShutdownWindow>());
            var reload = manager.CreateAndAddWindow(manager.LoadWindow<ReloadWindow>());
            Assert.Same(reload, manager.TopWindow);
            Assert.Same(layer.transform, reload.transform.parent);
            // Index 1 because the window below sits at index 0.
            Assert.Equal(1, reload.transform.GetSiblingIndex());

            // Before the main screen has loaded, the splash screen covers the game: the throbber is only counted.
            manager.ShowThrobber(true);
            Assert.True(manager.HasThrobber);
            Assert.Equal(2, layer.transform.childCount);
            manager.OnMainscreenLoaded();
            var throbber = layer.transform.GetChild(2).gameObject;
            Assert.True(throbber.activeSelf);
            manager.HideThrobber();
            Assert.False(manager.HasThrobber);
            Assert.False(throbber.activeSelf);

            manager.CloseWindow(reload);
            Assert.Same(below, manager.TopWindow);
            Engine.Frame(0.02f);
            // Unity's == reports a destroyed object as null; the window goes only after a frame.
            Assert.True(reload == null);

            Object.DestroyImmediate(layer);
            Object.DestroyImmediate(manager.gameObject);
        }

        [Fact]
        public void TheThrobberStaysOverWindowsOpenedWhileItShowsAndAClosedWindowGoesOnlyOnceItsTransitionOutEnds()
        {
            var layer = new GameObject("windows") { tag = WindowLayerUtils.GetWindowLayerTag(WindowLayer.WINDOW) };
            var manager = new GameObject("game").AddComponent<WindowManager>();
            manager.OnMainscreenLoaded();
            manager.ShowThrobber(false);
            manager.ShowThrobber(true);

            var prefab = manager.LoadWindow<ReloadWindow>();
            var transitionOut = prefab.gameObject.AddComponent<AnimatorWindowTransition>();
            Inspector.Set(transitionOut, "type", StateMachineTransitionType.OUT);
            Inspector.Set(transitionOut, "timeOut", 0.5f);
            var window = manager.CreateAndAddWindow(prefab);
            // The window was added after the throbber, yet the throbber stays the last child and
            // so sits on top.
            var throbber = layer.transform.GetChild(layer.transform.childCount - 1).gameObject;
            Assert.NotSame(window.gameObject, throbber);
            Assert.True(throbber.activeSelf);

            // One HideThrobber for each ShowThrobber: the throbber shows until the last.
            manager.HideThrobber();
            Assert.True(throbber.activeSelf);
            Assert.True(manager.IsInputBlockedByThrobber);
            manager.HideThrobber();
            Assert.False(throbber.activeSelf);

            manager.CloseWindow(window);
            // TopWindow drops the window at once, even while its transition out still runs.
            Assert.Null(manager.TopWindow);
            // The transition out times out after 0.5 s, so after 0.3 s the window must still
            // exist.
            Engine.Frame(0.3f);
            Assert.False(window == null);
            Engine.Frame(0.3f);
            // By now 0.6 s have passed; the extra short frame lets the removal take effect.
            Engine.Frame(0.02f);
            Assert.True(window == null);

            Object.DestroyImmediate(layer);
            Object.DestroyImmediate(manager.gameObject);
        }
    }
}
