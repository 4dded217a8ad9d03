using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides ThumbnailElement component by TemplatedInjector.
	/// Should be bound with ThumbnailElement's prefab.
	/// </summary>
	internal class ThumbnailElementInjector : TemplatedInjector<ThumbnailElement>
	{
	}
}
