using Assets.Code.View.Elements.Gear;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides RodPropertyThumbnail component by TemplatedInjector.
	/// Should be bound with RodPropertyThumbnail's prefab.
	/// </summary>
	internal class RodPropertyThumbnailInjector : TemplatedInjector<RodPropertyThumbnail>
	{
	}
}
