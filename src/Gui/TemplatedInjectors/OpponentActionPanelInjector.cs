using UnityEngine;
using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides OpponentActionPanel component by TemplatedInjector.
	/// Should be bound with OpponentActionPanel's prefab.
	/// </summary>
	internal class OpponentActionPanelInjector : TemplatedInjector<OpponentActionPanel>
	{
	}
}
