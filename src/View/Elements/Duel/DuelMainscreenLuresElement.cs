using System;
using System.Collections.Generic;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Duel
{
    /// <summary>
    /// The lures the player may fish with in a duel, a card each; the lure on the rod has no card. Picking a card's
    /// lure asks for it, unless input is blocked.
    /// </summary>
    public class DuelMainscreenLuresElement : MonoBehaviour
    {
        public event Action<LureModel> lureSelected;

        [SerializeField] private LureCardSimplifiedElement cardPrefab;
        [SerializeField] private PackLayout cardsLayout;

        private readonly Dictionary<LureModel, LureCardSimplifiedElement> cards = new Dictionary<LureModel, LureCardSimplifiedElement>();
        private bool inputBlocked;

        public void Setup(List<LureModel> lures, LureModel equipped)
        {
            foreach (LureCardSimplifiedElement card in cards.Values)
            {
                Destroy(card.gameObject);
            }
            cards.Clear();

            foreach (LureModel lure in lures)
            {
                LureCardSimplifiedElement card = Instantiate(cardPrefab, cardsLayout.transform);
                card.Setup(lure);
                card.selected += OnCardSelected;
                cards[lure] = card;
            }
            AnimateLureChanged(equipped);
        }

        public void BlockInput(bool block)
        {
            inputBlocked = block;
        }

        /// <summary>
        /// The card of the lure put on the rod goes, and the others show.
        /// </summary>
        public void AnimateLureChanged(LureModel equipped)
        {
            foreach (KeyValuePair<LureModel, LureCardSimplifiedElement> card in cards)
            {
                card.Value.gameObject.SetActive(card.Key != equipped);
            }
            cardsLayout.Revalidate();
        }

        private void OnCardSelected(LureModel lure)
        {
            if (!inputBlocked && lureSelected != null)
            {
                lureSelected(lure);
            }
        }
    }
}
