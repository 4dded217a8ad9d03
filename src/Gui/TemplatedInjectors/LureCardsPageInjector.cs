using UnityEngine;
using Assets.Code.View.Elements.Mainscreen;
using System.Collections.Generic;
using Assets.Code.Model.Player;
using Dallato;
using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides LureCardsPage component by TemplatedInjector.
	/// Should be bound with LureCardsPage's prefab.
	/// </summary>
	public class LureCardsPageInjector : TemplatedInjector<LureCardsPage>, Dallato.ISetupable<List<LureModel>>
	{
		[SerializeField]
		private bool showTutorial;

		/// <summary>
		/// Initialize the instance. This method will be called at least once before
		/// Instance. is accessed for the first time.
		/// </summary>
		protected override void InitInstance()
		{
			base.InitInstance();

			// The tutorial is triggered once, when the instance is initialised.
			if (showTutorial)
			{
				Component.ShowTutorial();
			}
		}
		
		/// <summary>
		/// Setup this instance from given model.
		/// </summary>
		/// <param name="lureModels">Model to use for setup.</param>
		public void Setup(List<LureModel> lureModels)
		{
			Component.Setup(lureModels);
		}

		/// <summary>
		/// Both card properties delegate to the page and reflect whatever Setup last produced
		/// there.
		/// </summary>
		public LureCardElement UpgradableCard
		{
			get
			{
				return Component.UpgradableCard;
			}
		}

		public LureCardElement UpgradedCard
		{
			get
			{
				return Component.UpgradedCard;
			}
		}
	}
}
