using System;
using Assets.Code.Model;
using Assets.Code.Gui;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Shows an offer pack; buying tells buyButtonClicked with the pack.
	/// </summary>
	public class OfferPackPopup : Window, ISetupable<OfferPackModel>
	{
		public event Action<OfferPackModel> buyButtonClicked;

		[SerializeField]
		private ButtonInjector buyButton;

		public OfferPackModel OfferPack { get; private set; }

		protected override void Awake()
		{
			base.Awake();
			buyButton.clicked += OnBuyButtonClicked;
		}

		public void Setup(OfferPackModel offerPack)
		{
			OfferPack = offerPack;
		}

		private void OnBuyButtonClicked()
		{
			if (buyButtonClicked != null)
			{
				buyButtonClicked(OfferPack);
			}
		}
	}
}
