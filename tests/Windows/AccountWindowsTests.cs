using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Utils;
using Assets.Code.View.Windows;
using Dallato;
using Tests.Gui;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.Windows
{
    /// <summary>
    /// The account windows' texts, on windows given the children their fields name (their prefabs are not written).
    /// </summary>
    public class AccountWindowsTests
    {
        [Fact]
        public void TheAccountAlertPutsEachAccountInTheFieldAndLayoutOfItsMode()
        {
            // Each text takes {NAME} and {LEVEL}, and the key chosen depends on the mode.
            Lockit.Setup("en", new Dictionary<string, string>
            {
                { "account_alert_popup_gc_player_level", "Online: {NAME} ({LEVEL})" }, { "account_alert_popup_device_player_level", "Device: {NAME} ({LEVEL})" },
                { "syncWindow_oldAccount", "Old: {NAME} ({LEVEL})" }, { "syncWindow_newAccount", "New: {NAME} ({LEVEL})" }
            });
            var popup = Prefab.Make<AccountAlertPopup>();
            popup.gameObject.SetActive(true);
            var chosen = new List<string>();
            popup.newAccountButtonClicked += () => chosen.Add("new");
            popup.oldAccountButtonClicked += () => chosen.Add("old");
            var online = Inspector.Get<TextContent>(popup, "gameCenterPlayerLevelText");
            var device = Inspector.Get<TextContent>(popup, "devicePlayerLevelText");
            var layout = Inspector.Get<AccountAlertPopupTypeStateSwitch>(popup, "stateSwitch");

            // With false, the Setup account goes in the online field and the device player in the
            // device field, on the GC layout.
            popup.Setup(12, "Ann", false);
            popup.SetupDevicePlayer("Bob", 3);
            Assert.Equal(("Online: Ann (12)", "Device: Bob (3)", AccountAlertPopupTypeStateSwitch.State.GCAccount), (online.Text, device.Text, layout.Current));

            // With true, the fields swap roles. The device player is the "New" account in the
            // online field, and the Setup account is the "Old" one in the device field.
            popup.Setup(7, "Cid", true);
            popup.SetupDevicePlayer("Dee", 4);
            Assert.Equal(("New: Dee (4)", "Old: Cid (7)", AccountAlertPopupTypeStateSwitch.State.DeviceAccount), (online.Text, device.Text, layout.Current));

            // Old is pressed before new, so the list shows that each button raises only its own
            // event.
            ButtonTests.Press(Inspector.Get<ButtonInjector>(popup, "oldAccountButton").Component);
            ButtonTests.Press(Inspector.Get<ButtonInjector>(popup, "newAccountButton").Component);
            Assert.Equal(new[] { "old", "new" }, chosen);
            // Lockit is static, so an empty setup is put back for the tests after.
            Lockit.Setup("", new Dictionary<string, string>());
            Object.DestroyImmediate(popup.gameObject);
        }

        [Fact]
        public void TheAccountLoginConfirmNamesTheOtherAccountByItsNameAndLevel()
        {
            // The level is given before the name in Setup, but both fill the placeholders by key.
            Lockit.Setup("en", new Dictionary<string, string> { { "gameCenterLoginDescription", "Log in as {NAME}, level {LEVEL}?" } });
            var window = Prefab.Make<AccountLoginConfirmWindow>();
            window.gameObject.SetActive(true);

            window.Setup(21, "Eve");
            Assert.Equal("Log in as Eve, level 21?", Inspector.Get<TextContent>(window, "description").Text);
            Lockit.Setup("", new Dictionary<string, string>());
            Object.DestroyImmediate(window.gameObject);
        }
    }
}
