/*
 * Passes the inspector-set colorFrame flag to the element once the instance is initialised, after
 * base setup has resolved Component.
 */
using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	public class BoosterLureElementInjector : TemplatedInjector<BoosterLureElement>
	{
		[SerializeField]
		private bool colorFrame = true;

		protected override void InitInstance()
		{
			base.InitInstance();
			this.Component.SetColorFrame(this.colorFrame);
		}
	}
}
