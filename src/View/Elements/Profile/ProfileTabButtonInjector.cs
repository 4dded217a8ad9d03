using Assets.Code.View.Injectors;
using Dallato.Interfaces;
using UnityEngine;

namespace Assets.Code.View.Elements.Profile
{
	/// <summary>
	/// The button of the profile tab.
	/// </summary>
	public class ProfileTabButtonInjector : TabButtonInjector
	{
		[SerializeField] private ProfilePanelInjector panel;

		protected override IActivatable TabPanelInjector => panel;
	}
}
