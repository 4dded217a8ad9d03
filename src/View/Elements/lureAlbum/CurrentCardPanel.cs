/*
 * Shows the selected lure card beside the stats for its current upgrade, and re-raises a click on
 * the card as lureClicked.
 */
namespace Assets.Code.View.Elements.lureAlbum {
    using System;
    using Gui;
    using Gui.TemplatedInjectors;
    using Model.Player;
    using UnityEngine;

    public class CurrentCardPanel : MonoBehaviour {
        [SerializeField] LureCardInjector card;
        [SerializeField] CurrentLureUpgradeStatsElement stats;
        public event Action<LureCardElement> lureClicked;

        public void Setup(LureModel lure) {
            card.Component.Setup(lure);
            // The stats come from the lure's current upgrade, not from a difference to the next
            // one.
            stats.Setup(lure.CurrentUpgrade);
        }

        void Awake() {
            card.Component.onCardClickedEvent += OnCardClicked;
        }

        void OnCardClicked(LureCardElement obj)
        {
            if (lureClicked != null) {
                lureClicked(obj);
            }
        }
    }
}
