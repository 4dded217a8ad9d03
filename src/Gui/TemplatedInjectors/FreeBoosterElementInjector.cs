using UnityEngine;
using Assets.Code.View.Elements.Mainscreen;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides FreeBoosterElement component by TemplatedInjector.
	/// Should be bound with FreeBoosterElement's prefab.
	/// </summary>
	public class FreeBoosterElementInjector : TemplatedInjector<FreeBoosterElement>
	{
	}
}
