using System;
using System.Collections.Generic;
using Assets.Code.Model.Equipement;
using Assets.Code.View.Windows;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The perk draw's reel: while it spins it shows the perks it was given one after another, changing every
	/// perkChangeTime seconds, and it comes to rest on the perk drawn.
	/// </summary>
	public class ExtendedGearPerkLotteryElement : MonoBehaviour
	{
		[SerializeField] private ExtendedGearPerkSlotElement perk;
		[SerializeField] private float perkChangeTime = 0.1f;

		private List<BasePerkModel> perks = new List<BasePerkModel>();
		private int shownIndex;
		private float nextChangeTime;
		private bool spinning;

		public void Setup(List<BasePerkModel> perks)
		{
			this.perks = perks;
			shownIndex = 0;
		}

		public void SetupShuffledPerk(BasePerkModel perkModel)
		{
			perk.Setup(perkModel);
		}

		public void StartAnimation()
		{
			spinning = true;
			nextChangeTime = Time.time;
		}

		/// <summary>
		/// Stops on the drawn perk and hands it on with the place where the reel shows it.
		/// </summary>
		public void FinishAnimation(ShuffledPerkModel drawnPerk, Action<ExtendedGearWindowConfirmPopup.ChoosenPerkModel> finished)
		{
			spinning = false;
			SetupShuffledPerk(drawnPerk);
			finished(new ExtendedGearWindowConfirmPopup.ChoosenPerkModel(drawnPerk, perk.transform.position));
		}

		/// <summary>
		/// Stops without a result, for a draw whose perks are chosen elsewhere.
		/// </summary>
		public void StopAnimation(Action stopped)
		{
			spinning = false;
			stopped();
		}

		private void Update()
		{
			if (spinning && perks.Count > 0 && Time.time >= nextChangeTime)
			{
				perk.Setup(perks[shownIndex]);
				shownIndex = (shownIndex + 1) % perks.Count;
				nextChangeTime = Time.time + perkChangeTime;
			}
		}
	}
}
