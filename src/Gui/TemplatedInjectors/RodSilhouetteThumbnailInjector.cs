using Assets.Code.View.Elements.Gear;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides RodSilhouetteThumbnail component by TemplatedInjector.
	/// Should be bound with RodSilhouetteThumbnail's prefab.
	/// </summary>
	internal class RodSilhouetteThumbnailInjector : TemplatedInjector<RodSilhouetteThumbnail>
	{
	}
}
