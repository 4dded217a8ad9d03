using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides OfferedBundleMultiplierValueBadge component by TemplatedInjector.
	/// Should be bound with OfferedBundleMultiplierValueBadge's prefab.
	/// </summary>
	internal class OfferedBundleMultiplierValueBadgeInjector : TemplatedInjector<OfferedBundleMultiplierValueBadge>
	{
	}
}
