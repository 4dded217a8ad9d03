using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides MinigameOutcomeWindowBestFishElement component by TemplatedInjector.
	/// Should be bound with MinigameOutcomeWindowBestFishElement's prefab.
	/// </summary>
	internal class MinigameOutcomeWindowBestFishElementInjector : TemplatedInjector<MinigameOutcomeWindowBestFishElement>
	{
	}
}
