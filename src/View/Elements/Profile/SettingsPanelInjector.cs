/*
 * Ties SettingsPanel and its Model into the generic tabbed-panel injector, adding no members.
 */
using Assets.Code.Gui;
using UnityEngine;
using Assets.Code.Model;
using Assets.Code.Utils;
using Assets.Code.View.Buttons;
using Assets.Code.View.TabbedPanels;

namespace Assets.Code.View.Elements.Profile {
    public class SettingsPanelInjector : TabbedWindowPanelInjector<SettingsPanel, SettingsPanel.Model> {}
}
