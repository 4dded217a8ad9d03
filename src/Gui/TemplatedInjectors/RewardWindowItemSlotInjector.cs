using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides RewardsWindowItemSlotElement component by TemplatedInjector.
	/// Should be bound with RewardsWindowItemSlotElement's prefab.
	/// </summary>
	public class RewardWindowItemSlotInjector : TemplatedInjector<RewardsWindowItemSlotElement>
	{
	}
}
