using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.View.Buttons;
using Assets.Code.View.Injectors;
using Dallato;
using Dallato.Input.Events;
using Tests.Gui;
using static Tests.Gui.InjectedElementTests;
using UnityEngine;
using Xunit;

namespace Tests.Views
{
    public class RadioButtonTests
    {
        private static void Press(Button button)
        {
            button.gameObject.GetGestureHandlers().tap.Invoke(new TapInfo());
        }

        [Fact]
        public void ARadioButtonPressSelectsItOnceAndSelectingByCodeAlwaysTellsTheListeners()
        {
            var prefab = new GameObject("button prefab");
            prefab.AddComponent<Button>();
            var kg = Injector<RadioButtonInjector>(prefab);
            var lbs = Injector<RadioButtonInjector>(prefab);
            var radio = new GameObject("radio");
            // The radio is kept inactive until its buttons are set, so its activation finds them
            // in place.
            radio.SetActive(false);
            var buttons = radio.AddComponent<RadioButtons>();
            Inspector.Set(buttons, "buttons", new[] { kg, lbs });
            radio.SetActive(true);
            var selected = new List<Button>();
            // The list collects each button reported as selected, in order.
            buttons.RegisterOnButtonSelectedCallback(selected.Add);

            Press(lbs.Component);
            Press(lbs.Component);
            buttons.Select(lbs.Component);
            kg.Component.SetEnabled(false);
            Press(kg.Component);

            // Only the first press and the Select by code report anything. The repeated press on
            // the selected lbs and the press on the disabled kg add nothing.
            Assert.Equal(new[] { lbs.Component, lbs.Component }, selected);

            Engine.Shutdown();
        }

        [Fact]
        public void ADynamicButtonTellsItsSetupAndAnExternalLinkIsReportedWithoutChangingTheSelection()
        {
            var prefab = Injector<ButtonInjector>(new GameObject("button").AddComponent<Button>().gameObject).gameObject;
            var radio = new GameObject("radio").AddComponent<DynamicRadioButtons>();
            Inspector.Set(radio, "buttonPrefab", prefab);
            var setUp = new List<string>();
            string link = null;
            radio.OnButtonSetup.Add<DynamicRadioButtons, Button, string>((r, b, d) => setUp.Add(d));
            radio.OnExternalLinkClicked.Add<DynamicRadioButtons, string>((r, d) => link = d);

            // The definitions' order gives the children's order, so child 1 is the "event" button.
            radio.SetupAutomatic(new[]
            {
                new DynamicRadioButtonDefinition<string> { data = "wall" },
                new DynamicRadioButtonDefinition<string> { data = "event", externalLink = true }
            });
            var eventButton = radio.transform.GetChild(1).GetComponent<ButtonInjector>().Component;
            Press(eventButton);

            Assert.Equal(new[] { "wall", "event" }, setUp);
            Assert.Equal("event", link);
            // The external link reports its data, while the selection stays on "wall".
            Assert.Equal("wall", radio.GetSelected<string>());

            Engine.Shutdown();
        }
    }
}
