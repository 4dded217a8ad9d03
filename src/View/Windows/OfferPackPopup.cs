using System;
using Assets.Code.Model;
using Assets.Code.Gui;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Shows an offer pack; buying tells buyButtonClicked with the pack.
	/// </summary>
	public class OfferPackPopup : Window, ISetupable<OfferPackModel>
	{
		public event Action<OfferPackModel> buyButtonClicked;

		public OfferPackModel OfferPack { get; private set; }

		public void Setup(OfferPackModel offerPack)
		{
			OfferPack = offerPack;
		}

		/// <summary>
		/// A tap on the buy button.
		/// </summary>
		public void Buy()
		{
			if (buyButtonClicked != null)
			{
				buyButtonClicked(OfferPack);
			}
		}
	}
}
