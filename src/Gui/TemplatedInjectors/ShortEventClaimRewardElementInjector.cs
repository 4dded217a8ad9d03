using Assets.Code.View.Elements.Events.ShortEvents;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides ShortEventClaimRewardElement component by TemplatedInjector.
	/// Should be bound with ShortEventClaimRewardElement's prefab.
	/// </summary>
	public class ShortEventClaimRewardElementInjector : TemplatedInjector<ShortEventClaimRewardElement>
	{
	}
}
