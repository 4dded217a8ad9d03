using UnityEngine;
using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides RodPropertySlotElement component by TemplatedInjector.
	/// Should be bound with RodPropertySlotElement's prefab.
	/// </summary>
	public class RodPropertySlotElementInjector : TemplatedInjector<RodPropertySlotElement>
	{
	}
}
