using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides FishDetailedRankElement component by TemplatedInjector.
	/// Should be bound with FishDetailedRankElement's prefab.
	/// </summary>
	internal class FishDetailedRankElementInjector : TemplatedInjector<FishDetailedRankElement>
	{
	}
}
