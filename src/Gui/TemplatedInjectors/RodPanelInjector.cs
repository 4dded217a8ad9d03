using Assets.Code.View.Elements.Gear;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides RodPanel component by TemplatedInjector.
	/// Should be bound with RodPanel's prefab.
	/// </summary>
	internal class RodPanelInjector : TemplatedInjector<RodPanel>
	{
	}
}
