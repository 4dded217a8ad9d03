using UnityEngine;
using Assets.Code.View.Elements.Tutorials;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides MinigameTutorialInfoElement component by TemplatedInjector.
	/// Should be bound with MinigameTutorialInfoElement's prefab.
	/// </summary>
	public class MinigameTutorialInfoElementInjector : TemplatedInjector<MinigameTutorialInfoElement>
	{
		[SerializeField]
		private string TranslationId;

		[SerializeField]
		private bool invert;

		protected override void InitInstance()
		{
			base.InitInstance();
			// TranslationId is passed as it stands; the component decides how to resolve it.
			this.Component.SetMessage(this.TranslationId);
			this.Component.SetInvert(this.invert);
		}
	}
}
