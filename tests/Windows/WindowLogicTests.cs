using Assets.Code.Gui;
using Assets.Code.Model.Messages;
using Assets.Code.View.Windows;
using Dallato;
using Dallato.Input.Events;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Windows
{
    /// <summary>
    /// The windows' own logic, on window objects given by hand the children their logic reaches (their prefabs are not
    /// written).
    /// </summary>
    public class WindowLogicTests
    {
        private static void Press(ButtonInjector injector)
        {
            Util.GetGestureHandlers(injector.Component.gameObject).tap.Invoke(new TapInfo());
        }

        private static ButtonInjector ButtonUnder(GameObject parent)
        {
            var prefab = new GameObject("button prefab");
            prefab.transform.SetParent(parent.transform);
            prefab.AddComponent<Assets.Code.Gui.Button>();
            var holder = new GameObject("button");
            holder.transform.SetParent(parent.transform);
            var injector = holder.AddComponent<ButtonInjector>();
            Inspector.Set(injector, "prefab", prefab);
            return injector;
        }

        [Fact]
        public void ThePlayersNameIsCutToTheLongestAllowedAndConfirmedOnlyWhileLongEnough()
        {
            var windowObject = new GameObject("set player name");
            windowObject.SetActive(false);
            var window = windowObject.AddComponent<SetPlayerNameWindow>();
            var input = new GameObject("input").AddComponent<KeyboardInput>();
            input.transform.SetParent(windowObject.transform);
            var confirm = ButtonUnder(windowObject);
            Inspector.Set(window, "input", input);
            Inspector.Set(window, "confirm", confirm);
            windowObject.SetActive(true);
            string chosen = null;
            window.setPlayerName += name => chosen = name;

            window.Setup(new ChangeNameMessage(3, 8, "Fisherman Joe"));
            Assert.Equal("Fisherma", input.Text);
            Assert.Equal("Fisherman Joe", input.placeholderText);
            Press(confirm);
            Assert.Equal("Fisherma", chosen);

            input.Text = "Jo";
            Press(confirm);
            Assert.Equal("Fisherma", chosen);

            input.Text = "Angler";
            Press(confirm);
            Assert.Equal("Angler", chosen);

            Object.DestroyImmediate(windowObject);
        }
    }
}
