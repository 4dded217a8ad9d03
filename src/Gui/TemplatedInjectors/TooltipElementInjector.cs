using UnityEngine;
using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides TooltipElement component by TemplatedInjector.
	/// Should be bound with TooltipElement's prefab.
	/// </summary>
	public class TooltipElementInjector : TemplatedInjector<TooltipElement>
	{
	}
}
