using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides RodInfoElement component by TemplatedInjector.
	/// Should be bound with RodInfoElement's prefab.
	/// </summary>
	internal class RodInfoElementInjector : TemplatedInjector<RodInfoElement>
	{
	}
}
