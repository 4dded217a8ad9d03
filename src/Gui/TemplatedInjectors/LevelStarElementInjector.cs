using UnityEngine;
using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides LevelStarElement component by TemplatedInjector.
	/// Should be bound with LevelStarElement's prefab.
	/// </summary>
	public class LevelStarElementInjector : TemplatedInjector<LevelStarElement>
	{
	}
}
