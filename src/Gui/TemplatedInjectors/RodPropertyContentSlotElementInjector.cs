using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides RodPropertyContentSlotElement component by TemplatedInjector.
	/// Should be bound with RodPropertyContentSlotElement's prefab.
	/// </summary>
	internal class RodPropertyContentSlotElementInjector : TemplatedInjector<RodPropertyContentSlotElement>
	{
	}
}
