using Assets.Code.View.Elements.Events.ShortEvents;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides ShortEventThresholdRewardElement component by TemplatedInjector.
	/// Should be bound with ShortEventThresholdRewardElement's prefab.
	/// </summary>
	internal class ShortEventThreesholdRewardElementInjector : TemplatedInjector<ShortEventThresholdRewardElement>
	{
	}
}
