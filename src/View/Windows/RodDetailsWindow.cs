/*
 * Shows a rod with its perks: the rod panel is filled, one perk slot is shown and set per perk,
 * the remaining slots are hidden, and the layout is revalidated. The model also sets simplified
 * mode and whether the change button is visible, and change presses are reported through
 * changeButtonClicked.
 */
using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.View.Elements;
using Assets.Code.View.Elements.Gear;
using Dallato;
using Dallato.Input.Events;
using UnityEngine;

namespace Assets.Code.View.Windows {
	public class RodDetailsWindow : Window,
						ISetupable<RodDetailsWindow.Model> {
		public class Model {
			public RodModel Rod;
			/// <summary>
			/// Defaults to empty, so a model without perks hides every slot.
			/// </summary>
			public List<BasePerkModel> Perks = new List<BasePerkModel>();
			public bool IsWindowSimplified = true;
			public bool ShowChangeButton;
		}

		[SerializeField] private ButtonInjector changeButton;
		[SerializeField] private RodPanel rodPanel;
		[SerializeField] private GameObject[] perkSlotsVisibility;
		[SerializeField] private ExtendedGearPerkSlotListElementInjector[] perkSlots;
		[SerializeField] private PackLayout perkSlotsPackLayout;
		[SerializeField] private ToggleStateSwitch isWindowSimplified;

		public event System.Action changeButtonClicked;

		protected override void Awake() {
			base.Awake();

			changeButton.Component.clicked += OnChangeButtonClicked;
		}

		public void Setup(Model model) {
			rodPanel.Setup(model.Rod);
			int idx = 0;
			// perkSlotsVisibility and perkSlots share one index and must hold at least as many
			// entries as there are perks. With 2 perks and 4 slots, slots 0–1 are shown and set
			// and slots 2–3 are hidden.
			model.Perks.ForEach(perk => {
				perkSlotsVisibility[idx].SetActive(true);
				perkSlots[idx++].Component.Setup(perk);
			});
			while (idx < perkSlots.Length) {
				perkSlotsVisibility[idx++].SetActive(false);
			}
			perkSlotsPackLayout.Revalidate();

			isWindowSimplified.Switch(model.IsWindowSimplified);
			changeButton.gameObject.SetActive(model.ShowChangeButton);
		}

		private void OnChangeButtonClicked(Gui.Button b) {
			if (changeButtonClicked != null) changeButtonClicked();
		}
	}
}
