using Assets.Code.View.Injectors;
using Dallato.Interfaces;
using UnityEngine;

namespace Assets.Code.View.Elements.Profile
{
	/// <summary>
	/// The button of the settings tab.
	/// </summary>
	public class SettingsTabButtonInjector : TabButtonInjector
	{
		[SerializeField] private SettingsPanelInjector panel;

		protected override IActivatable TabPanelInjector => panel;
	}
}
