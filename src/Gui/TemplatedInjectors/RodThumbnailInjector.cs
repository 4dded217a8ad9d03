using Assets.Code.View.Elements.Gear;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides RodThumbnail component by TemplatedInjector.
	/// Should be bound with RodThumbnail's prefab.
	/// </summary>
	internal class RodThumbnailInjector : TemplatedInjector<RodThumbnail>
	{
	}
}
