using Assets.Code.View.Injectors;
using Dallato.Interfaces;
using UnityEngine;

namespace Assets.Code.View.Elements.Profile
{
	/// <summary>
	/// The button of the achievements tab.
	/// </summary>
	public class AchievementTabButtonInjector : TabButtonInjector
	{
		[SerializeField] private AchievementPanelInjector panel;

		protected override IActivatable TabPanelInjector => panel;
	}
}
