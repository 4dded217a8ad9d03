using Assets.Code.View.Injectors;
using Dallato.Interfaces;
using UnityEngine;

namespace Assets.Code.View.Elements.Profile
{
	/// <summary>
	/// The button of the fish collections tab.
	/// </summary>
	public class FishCollectionTabButtonInjector : TabButtonInjector
	{
		[SerializeField] private FishCollectionPanelInjector panel;

		protected override IActivatable TabPanelInjector => panel;
	}
}
