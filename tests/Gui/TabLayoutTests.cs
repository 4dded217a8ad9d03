using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Assets.Code.Gui;
using Assets.Code.Gui.TabLayouts;
using Assets.Code.View.Injectors;
using Dallato;
using Dallato.Input.Events;
using UnityEngine;
using Xunit;

namespace Tests.Gui
{
    public class TabLayoutTests
    {
        private static GameObject ButtonInjectorPrefab()
        {
            var buttonPrefab = new GameObject("button");
            buttonPrefab.AddComponent<Button>();
            return InjectedElementTests.Injector<ButtonInjector>(buttonPrefab).gameObject;
        }

        private static DynamicRadioButtonDefinition<string> Tab(string name, GameObject content = null)
        {
            return new DynamicRadioButtonDefinition<string> { data = name, gameObject = content };
        }

        private static void Press<TButton, TInjector>(DynamicRadioButtons<TButton, TInjector> tabs, int index)
            where TButton : Button where TInjector : TemplatedButtonInjector<TButton>
        {
            var button = tabs.GetComponentsInChildren<TInjector>(true)[index].Component;
            Util.GetGestureHandlers(button.gameObject).tap.Invoke(new TapInfo());
        }

        [Fact]
        public void PressingATabButtonPlaysTheTransitionFromTheShownTabToIt()
        {
            var holder = new GameObject("tabs");
            holder.SetActive(false);
            var tabs = holder.AddComponent<LoggedTabs>();
            Inspector.Set(tabs, "buttonPrefab", ButtonInjectorPrefab());
            holder.SetActive(true);

            tabs.SetupAutomatic(new[] { Tab("wall"), Tab("board") });
            Assert.Equal(new[] { "start  > wall 100", "finish  > wall 100" }, tabs.Log);

            tabs.Log.Clear();
            Press(tabs, 1);
            Assert.Empty(tabs.Log);
            Engine.Frame(0f);
            Assert.Equal(new[] { "start wall > board 0" }, tabs.Log);

            Thread.Sleep(250);
            Engine.Frame(0f);
            Assert.Equal("finish wall > board 100", tabs.Log.Last());
            Assert.Equal("board", tabs.GetSelected<string>());

            Engine.Shutdown();
        }

        [Fact]
        public void TheSelectedTabsObjectIsShownAndASetupKeepsTheSelectionWhileItsTabStays()
        {
            var wall = new GameObject("wall");
            var board = new GameObject("board");
            var pack = new GameObject("pack");
            var holder = new GameObject("tabs");
            holder.SetActive(false);
            var tabs = holder.AddComponent<DynamicRadioButtons>();
            Inspector.Set(tabs, "buttonPrefab", ButtonInjectorPrefab());
            holder.SetActive(true);
            var selections = new List<string>();
            tabs.OnSelectionChanged.Add<DynamicRadioButtons, string>((t, tab) => selections.Add(tab));

            tabs.SetupAutomatic(new[] { Tab("wall", wall), Tab("board", board) });
            Press(tabs, 1);
            Press(tabs, 1);
            Assert.False(wall.activeSelf);
            Assert.True(board.activeSelf);
            Assert.Equal(new[] { "wall", "board" }, selections);

            tabs.SetupAutomatic(new[] { Tab("pack", pack), Tab("board", board) });
            Assert.Equal("board", tabs.GetSelected<string>());
            Assert.False(pack.activeSelf);
            Assert.True(board.activeSelf);

            tabs.SetupAutomatic(new[] { Tab("pack", pack) });
            Assert.Equal("pack", tabs.GetSelected<string>());
            Assert.True(pack.activeSelf);

            Engine.Shutdown();
        }

        private class LoggedTabs : TabLayoutWithTransition<Button, ButtonInjector>
        {
            public readonly List<string> Log = new List<string>();

            public LoggedTabs()
            {
                onStartTransition = (previous, next, percent) => Log.Add("start " + previous + " > " + next + " " + percent);
                onFinishTransition = (previous, next, percent) => Log.Add("finish " + previous + " > " + next + " " + percent);
            }
        }
    }
}
