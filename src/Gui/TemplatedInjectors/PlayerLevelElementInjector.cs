using UnityEngine;
using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides PlayerLevelElement component by TemplatedInjector.
	/// Should be bound with PlayerLevelElement's prefab.
	/// </summary>
	public class PlayerLevelElementInjector : TemplatedInjector<PlayerLevelElement>
	{
	}
}
