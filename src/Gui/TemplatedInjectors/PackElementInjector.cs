using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides PackElement component by TemplatedInjector.
	/// Should be bound with PackElement's prefab.
	/// </summary>
	internal class PackElementInjector : TemplatedInjector<PackElement>
	{
	}
}
