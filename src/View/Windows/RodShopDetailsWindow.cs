/*
 * Shows a rod model in its rod panel and exposes buyClicked, which OnBuyClicked raises.
 */
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Player;
using Assets.Code.View.Elements;
using Assets.Code.View.Elements.Gear;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows {
	public class RodShopDetailsWindow : Window, ISetupable<RodModel> {

		public event System.Action buyClicked;

		[SerializeField] private RodPanel rodPanel;

		public void Setup(RodModel model) {
			rodPanel.Setup(model);
			
		}

		private void OnBuyClicked() {
			if (buyClicked != null) buyClicked();
		}
	}
}
