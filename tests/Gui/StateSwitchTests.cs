using System.Collections.Generic;
using Assets.Code.Gui.StateSwitches;
using UnityEngine;
using Xunit;
using State = Assets.Code.Gui.StateSwitches.AccountAlertPopupTypeStateSwitch.State;

namespace Tests.Gui
{
    public class StateSwitchTests
    {
        private static AccountAlertPopupTypeStateParameter Parameter(State state, params GameObject[] objects)
        {
            var parameter = new AccountAlertPopupTypeStateParameter();
            Inspector.Set(parameter, "state", state);
            Inspector.Set(parameter, "visibleObjects", new List<GameObject>(objects));
            return parameter;
        }

        private static AccountAlertPopupTypeStateSwitch Build(GameObject root, GameObject basic, GameObject social, GameObject login)
        {
            var stateSwitch = root.AddComponent<AccountAlertPopupTypeStateSwitch>();
            Inspector.Set(stateSwitch, "parameters", new List<AccountAlertPopupTypeStateParameter>
            {
                Parameter(State.BASIC, basic),
                Parameter(State.CONNECT_SOCIAL, social),
                Parameter(State.LOGIN, login, social),
            });
            return stateSwitch;
        }

        [Fact]
        public void SwitchShowsTheObjectsOfTheStateAndHidesTheOthers()
        {
            var root = new GameObject("switch");
            var basic = new GameObject("basic");
            var social = new GameObject("social");
            var login = new GameObject("login");
            var stateSwitch = Build(root, basic, social, login);

            stateSwitch.Switch(State.CONNECT_SOCIAL);
            Assert.Equal(State.CONNECT_SOCIAL, stateSwitch.Current);
            Assert.False(basic.activeSelf);
            Assert.True(social.activeSelf);
            Assert.False(login.activeSelf);

            // social is listed in LOGIN too, so it stays shown.
            stateSwitch.Switch(State.LOGIN);
            Assert.False(basic.activeSelf);
            Assert.True(social.activeSelf);
            Assert.True(login.activeSelf);

            Object.DestroyImmediate(root);
            Object.DestroyImmediate(basic);
            Object.DestroyImmediate(social);
            Object.DestroyImmediate(login);
        }

        [Fact]
        public void AwakeShowsTheDefaultStateUnlessAStateWasSwitchedToBefore()
        {
            var root = new GameObject("switch");
            var other = new GameObject("switch 2");
            var basic = new GameObject("basic");
            var social = new GameObject("social");
            var login = new GameObject("login");
            root.SetActive(false);
            other.SetActive(false);
            var stateSwitch = Build(root, basic, social, login);

            root.SetActive(true);
            Assert.Equal(State.BASIC, stateSwitch.Current);
            Assert.True(basic.activeSelf);
            Assert.False(social.activeSelf);
            Assert.False(login.activeSelf);

            var early = Build(other, basic, social, login);
            early.Switch(State.LOGIN);
            other.SetActive(true);
            Assert.Equal(State.LOGIN, early.Current);
            Assert.False(basic.activeSelf);
            Assert.True(login.activeSelf);

            Object.DestroyImmediate(root);
            Object.DestroyImmediate(other);
            Object.DestroyImmediate(basic);
            Object.DestroyImmediate(social);
            Object.DestroyImmediate(login);
        }
    }
}
