using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides FishTrophieElement component by TemplatedInjector.
	/// Should be bound with FishTrophieElement's prefab.
	/// </summary>
	public class FishTrophieElementInjector : TemplatedInjector<FishTrophieElement>
	{
	}
}
