using Assets.Code.View.Elements.Gear;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides RodStarsPanel component by TemplatedInjector.
	/// Should be bound with RodStarsPanel's prefab.
	/// </summary>
	internal class RodStarsPanelInjector : TemplatedInjector<RodStarsPanel>
	{
	}
}
