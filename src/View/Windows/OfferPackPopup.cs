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

		public void Setup(OfferPackModel offerPack)
		{
		}
	}
}
