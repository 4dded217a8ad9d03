using UnityEngine;
using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides LureStarsPanel component by TemplatedInjector.
	/// Should be bound with LureStarsPanel's prefab.
	/// </summary>
	internal class LureStarsPanelInjector : TemplatedInjector<LureStarsPanel>
	{
	}
}
