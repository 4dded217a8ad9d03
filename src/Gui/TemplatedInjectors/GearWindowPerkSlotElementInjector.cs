using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides GearWindowPerkSlotElement component by TemplatedInjector.
	/// Should be bound with GearWindowPerkSlotElement's prefab.
	/// </summary>
	internal class GearWindowPerkSlotElementInjector : TemplatedInjector<GearWindowPerkSlotElement>
	{
	}
}
