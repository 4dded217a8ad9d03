using Assets.Code.View.Elements;
using Dallato;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides LureCardThumbnailElement component by TemplatedInjector.
	/// Should be bound with LureCardThumbnailElement's prefab.
	/// </summary>
	internal class LureCardThumbnailElementInjector : TemplatedInjector<LureCardThumbnailElement>
	{
		/// <summary>
		/// Initialises the component in Awake, which forces the instance to be created early
		/// through Component.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();

			Component.Init();
		}
	}
}
