using UnityEngine;
using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides LureCardElement component by TemplatedInjector.
	/// Should be bound with LureCardElement's prefab.
	/// </summary>
	internal class LureCardInjector : TemplatedInjector<LureCardElement>
	{
		[SerializeField]
		private bool showNew = true;

		[SerializeField]
		private LureCardElement.EnclosingWindowType enclosingWindowType;

		public void ShowTutorial()
		{
			Component.ShowTutorial();
		}

		protected override void InitInstance()
		{
			base.InitInstance();
			// The window type is set before SetupShowNew, in case the show-new setup depends on
			// it.
			Component.WindowType = enclosingWindowType;
			Component.SetupShowNew(showNew);
		}
	}
}
