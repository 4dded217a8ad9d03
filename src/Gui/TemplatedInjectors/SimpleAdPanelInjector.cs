using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides SimpleAdPanel component by TemplatedInjector.
	/// Should be bound with SimpleAdPanel's prefab.
	/// </summary>
	internal class SimpleAdPanelInjector : TemplatedInjector<SimpleAdPanel>
	{
	}
}
