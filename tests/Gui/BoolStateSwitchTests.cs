using System.Collections.Generic;
using Assets.Code.Gui.StateSwitches;
using UnityEngine;
using Xunit;

namespace Tests.Gui
{
    public class BoolStateSwitchTests
    {
        /// <summary>
        /// Fields are set by name, in the form a scene stores them.
        /// </summary>
        private static TParameter Parameter<TParameter, TState>(TState state, GameObject shown) where TParameter : new()
        {
            var parameter = new TParameter();
            Inspector.Set(parameter, "state", state);
            Inspector.Set(parameter, "visibleObjects", new List<GameObject> { shown });
            return parameter;
        }

        [Fact]
        public void ToggleAndVisibilitySwitchesMapABoolToTheirStates()
        {
            var root = new GameObject("switches");
            var off = new GameObject("off");
            var on = new GameObject("on");
            var basic = new GameObject("basic");
            var hidden = new GameObject("hidden");
            var visible = new GameObject("visible");

            var toggle = root.AddComponent<ToggleStateSwitch>();
            Inspector.Set(toggle, "parameters", new List<ToggleStateParameter>
            {
                Parameter<ToggleStateParameter, ToggleStateSwitch.State>(ToggleStateSwitch.State.OFF, off),
                Parameter<ToggleStateParameter, ToggleStateSwitch.State>(ToggleStateSwitch.State.ON, on),
            });
            var visibility = root.AddComponent<ElementVisibilityStateSwitch>();
            Inspector.Set(visibility, "parameters", new List<ElementVisibilityStateParameter>
            {
                Parameter<ElementVisibilityStateParameter, ElementVisibilityStateSwitch.State>(ElementVisibilityStateSwitch.State.BASIC, basic),
                Parameter<ElementVisibilityStateParameter, ElementVisibilityStateSwitch.State>(ElementVisibilityStateSwitch.State.HIDDEN, hidden),
                Parameter<ElementVisibilityStateParameter, ElementVisibilityStateSwitch.State>(ElementVisibilityStateSwitch.State.VISIBLE, visible),
            });

            // true maps to ON and false maps to OFF, and only the current state's objects are
            // active.
            toggle.Switch(true);
            Assert.Equal(ToggleStateSwitch.State.ON, toggle.Current);
            Assert.True(on.activeSelf);
            Assert.False(off.activeSelf);
            toggle.Switch(false);
            Assert.Equal(ToggleStateSwitch.State.OFF, toggle.Current);
            Assert.False(on.activeSelf);
            Assert.True(off.activeSelf);

            // BASIC (the panel left out entirely) does not read as visible.
            visibility.Switch(ElementVisibilityStateSwitch.State.BASIC);
            Assert.False(visibility.Visible);
            // Setting Visible to true gives VISIBLE and setting it to false gives HIDDEN; neither
            // one leads back to BASIC.
            visibility.Visible = true;
            Assert.Equal(ElementVisibilityStateSwitch.State.VISIBLE, visibility.Current);
            Assert.True(visibility.Visible);
            Assert.True(visible.activeSelf);
            // Leaving BASIC deactivates its objects.
            Assert.False(basic.activeSelf);
            visibility.Visible = false;
            Assert.Equal(ElementVisibilityStateSwitch.State.HIDDEN, visibility.Current);
            Assert.True(hidden.activeSelf);
            Assert.False(visible.activeSelf);

            foreach (var go in new[] { root, off, on, basic, hidden, visible })
            {
                // DestroyImmediate removes the objects now, since no frame runs after this point
                // to carry out a deferred Destroy.
                Object.DestroyImmediate(go);
            }
        }
    }
}
