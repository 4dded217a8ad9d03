/*
 * Lists a rod's properties as lottery slot elements in a virtual group and forwards each element's
 * valueDrawClicked through the window's own event. SetTouchEnabled toggles a blocking overlay, and
 * the info button opens a tooltip.
 */
using System;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;
using Assets.Code.View.Elements;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows {
    public class RodPropertyLotteryWindow : Window, ISetupable<RodModel> {
		public event System.Action<GearWindowPropertyLotterySlotElement> valueDrawClicked;

        [SerializeField] private VirtualElementGroup propertiesVirtualGroup;
        [SerializeField] private GearWindowPropertyLotterySlotElement elementPrefab;
        [SerializeField] private TouchBlocker touchBlocker;
        [SerializeField] private ButtonInjector infoButton;
        [SerializeField] private TooltipElement infoTooltip;

		protected override void Awake() {
			base.Awake();

			infoButton.clicked += OnInfoButtonClicked;
		}

		public void Setup(RodModel model) {
			// The group is cleared, refilled from model.Properties, then told its element list
			// changed, so each Setup replaces the previous rod's entries.
			propertiesVirtualGroup.Clear();
            propertiesVirtualGroup.AddWithSetupable<GearWindowPropertyLotterySlotElement, RodPropertyModel>
				(elementPrefab, model.Properties, (m, e) => {
				// The subscription is made when the group creates each element's GameObject, so
				// every instance it creates is hooked to OnValueDrawClicked.
				e.OnCreated.Add((_g, _e, go) => {
                    go.GetComponent<GearWindowPropertyLotterySlotElement>().valueDrawClicked +=
						OnValueDrawClicked;
				});
			});
			propertiesVirtualGroup.NotifyElementListChanged();
		}

        public void SetTouchEnabled(bool enabled) {
            // Passing false shows the blocker, which stops touches from reaching the window.
            touchBlocker.gameObject.SetActive(!enabled);
        }

		private void OnValueDrawClicked(GearWindowPropertyLotterySlotElement elem) {
			if (valueDrawClicked != null) {
				valueDrawClicked(elem);
			}
		}

		private void OnInfoButtonClicked() {
			infoTooltip.Show();
		}
    }
}
