using UnityEngine;
using Assets.Code.View.Elements.Gear;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides FisheryCardElement component by TemplatedInjector.
	/// Should be bound with FisheryCardElement's prefab.
	/// </summary>
	internal class FisheryCardElementInjector : TemplatedInjector<FisheryCardElement>
	{
		[SerializeField]
		private bool isProfileSide = true;
	
		protected override void InitInstance()
		{
			base.InitInstance();
			// The side flag is applied once, after base initialisation has found the component.
			this.Component.IsProfileSide = this.isProfileSide;
		}
	}
}
