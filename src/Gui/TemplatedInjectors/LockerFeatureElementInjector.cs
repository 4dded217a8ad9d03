using UnityEngine;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides LockerFeatureElement component by TemplatedInjector.
	/// Should be bound with LockerFeatureElement's prefab.
	/// </summary>
	public class LockerFeatureElementInjector : TemplatedInjector<LockerFeatureElement>
	{
	}
}
