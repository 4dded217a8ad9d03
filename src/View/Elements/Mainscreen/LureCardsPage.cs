using System.Collections.Generic;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;
using UnityEngine;

namespace Assets.Code.View.Elements.Mainscreen
{
	/// <summary>
	/// A page of lure cards, one slot a lure; slots beyond the lures are hidden. It knows the first card that can be
	/// fused and the first that has been, and the tutorial points at the one that can be fused.
	/// </summary>
	public class LureCardsPage : MonoBehaviour
	{
		[SerializeField] private LureCardInjector[] cards;

		private bool showTutorial;

		public LureCardElement UpgradableCard { get; private set; }

		public LureCardElement UpgradedCard { get; private set; }

		public void Setup(List<LureModel> lures)
		{
			UpgradableCard = null;
			UpgradedCard = null;
			for (int i = 0; i < cards.Length; i++)
			{
				cards[i].gameObject.SetActive(i < lures.Count);
				if (i >= lures.Count)
				{
					continue;
				}
				LureCardElement card = cards[i].Component;
				card.Setup(lures[i]);
				if (UpgradableCard == null && lures[i].IsUpgradeable)
				{
					UpgradableCard = card;
				}
				if (UpgradedCard == null && lures[i].Level > 0)
				{
					UpgradedCard = card;
				}
			}
			ShowTutorialOnUpgradableCard();
		}

		/// <summary>
		/// May come before the page is set up; the card that can be fused shows it once there is one.
		/// </summary>
		public void ShowTutorial()
		{
			showTutorial = true;
			ShowTutorialOnUpgradableCard();
		}

		private void ShowTutorialOnUpgradableCard()
		{
			if (showTutorial && UpgradableCard != null)
			{
				UpgradableCard.ShowTutorial();
			}
		}
	}
}
