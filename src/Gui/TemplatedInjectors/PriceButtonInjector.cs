using UnityEngine;
using Assets.Code.View.Injectors;
using Assets.Code.View.Elements;
using Assets.Code.Model.Content.Price;
using Dallato;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides PriceButton component by TemplatedInjector.
	/// Should be bound with PriceButton's prefab.
	/// </summary>
	public class PriceButtonInjector : TemplatedButtonInjector<PriceButton>, ISetupable<SinglePriceContentModel>
	{
		[SerializeField]
		private string translationId;

		protected override void InitInstance()
		{
			base.InitInstance();

			// Set during initialisation, before any price Setup, so that Setup can use it.
			Component.PriceTranslationId = translationId;
		}

		public void Setup(SinglePriceContentModel price)
		{
			Component.Setup(price);
		}
	}
}
