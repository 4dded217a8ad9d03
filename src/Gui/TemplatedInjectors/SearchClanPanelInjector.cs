using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides SearchClanPanel component by TemplatedInjector.
	/// Should be bound with SearchClanPanel's prefab.
	/// </summary>
	internal class SearchClanPanelInjector : TemplatedInjector<SearchClanPanel>
	{
	}
}
