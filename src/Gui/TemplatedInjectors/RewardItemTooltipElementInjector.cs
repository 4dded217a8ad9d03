using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides RewardItemTooltipElement component by TemplatedInjector.
	/// Should be bound with RewardItemTooltipElement's prefab.
	/// </summary>
	internal class RewardItemTooltipElementInjector : TemplatedInjector<RewardItemTooltipElement>
	{
	}
}
