using UnityEngine;
using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides LureCardSimplifiedElement component by TemplatedInjector.
	/// Should be bound with LureCardSimplifiedElement's prefab.
	/// </summary>
	internal class LureCardSimplifiedElementInjector : TemplatedInjector<LureCardSimplifiedElement>
	{
	}
}
