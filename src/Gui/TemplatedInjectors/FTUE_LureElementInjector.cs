using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides FTUE_LureElement component by TemplatedInjector.
	/// Should be bound with FTUE_LureElement's prefab.
	/// </summary>
	internal class FTUE_LureElementInjector : TemplatedInjector<FTUE_LureElement>
	{
		[SerializeField]
		private bool colorFrame = true;
		
		protected override void InitInstance()
		{
			base.InitInstance();
			// The frame flag comes from the inspector and defaults to on.
			Component.SetColorFrame(colorFrame);
		}
	}
}
