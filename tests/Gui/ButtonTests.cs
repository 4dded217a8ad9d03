using Assets.Code.Gui;
using Assets.Code.View.Elements;
using Assets.Code.View.Injectors;
using Dallato;
using Dallato.Input.Events;
using Dallato.Options;
using UnityEngine;
using Xunit;

namespace Tests.Gui
{
    public class ButtonTests
    {
        internal static void Press(Component button)
        {
            // Invokes the tap handler directly, so no input system is needed.
            Util.GetGestureHandlers(button.gameObject).tap.Invoke(new TapInfo());
        }

        /// <summary>An injector, asleep (its object inactive), bound to a prefab holding a button.</summary>
        private static ButtonInjector SleepingInjector(GameObject prefab)
        {
            var holder = new GameObject("injector");
            // The holder is inactive, so the injector has not woken while the prefab is set.
            holder.SetActive(false);
            var injector = holder.AddComponent<ButtonInjector>();
            Inspector.Set(injector, "prefab", prefab);
            return injector;
        }

        [Fact]
        public void PressingTheInvokersButtonShowsItsTooltipWithTheOptionsText()
        {
            var prefab = new GameObject("button prefab");
            prefab.AddComponent<Button>();
            var injector = InjectedElementTests.Injector<ButtonInjector>(prefab);
            var tooltip = new GameObject("tooltip").AddComponent<TextTooltip>();
            tooltip.gameObject.SetActive(false);

            var buttonReference = new ButtonElementReference();
            Inspector.Set(buttonReference, "injector", injector);
            var tooltipReference = new TooltipElementReference();
            Inspector.Set(tooltipReference, "element", tooltip);
            var text = new StringOption();
            text.Setup(OptionSource.Value, "hold the rod");
            var invoker = new GameObject("invoker").AddComponent<ButtonTooltipInvoker>();
            Inspector.Set(invoker, "button", buttonReference);
            Inspector.Set(invoker, "tooltip", tooltipReference);
            Inspector.Set(invoker, "text", text);
            // One frame lets the invoker connect itself to the button and the tooltip.
            Engine.Frame(0f);

            // The tooltip stays hidden until the button is pressed.
            Assert.False(tooltip.gameObject.activeSelf);
            Press(injector.Component);
            Assert.True(tooltip.gameObject.activeSelf);
            Assert.Equal("hold the rod", tooltip.Shown);

            Engine.Shutdown();
        }

        [Fact]
        public void AnInjectorUsedBeforeItWakesMakesOneInstanceAndReportsEachPressOnce()
        {
            var prefab = new GameObject("button prefab");
            prefab.AddComponent<Button>();
            var injector = SleepingInjector(prefab);
            int clicks = 0;
            injector.clicked += () => clicks++;

            // Reading Component before the injector wakes creates the instance early.
            var early = injector.Component;
            injector.gameObject.SetActive(true);

            // On waking, the injector reuses the early instance and does not make a second one.
            Assert.Same(early, injector.Component);
            Assert.Single(injector.GetComponentsInChildren<Button>(true));
            Press(injector.Component);
            // One press raises clicked once, so the handler is attached only one time.
            Assert.Equal(1, clicks);

            Engine.Shutdown();
        }

        private class TextTooltip : TooltipElement
        {
            public string Shown;

            protected override void OnModelChanged()
            {
                Shown = (string)model;
            }
        }
    }
}
