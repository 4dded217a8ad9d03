using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model;
using UnityEngine;

namespace Assets.Code.Managers
{
	/// <summary>
	/// Which of the offer packs on offer are new to the player: those not on offer when the player last saw the shop.
	/// What the player has seen is kept on the device.
	/// </summary>
	public class LocalShopOffersManager : AbstractGameManager
	{
		private const string SeenOffersKey = "shop_seen_offers";

		public LocalShopOffersModel Model { get; } = new LocalShopOffersModel();

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			Game.OfferPackManager.offersChanged += Refresh;
		}

		/// <summary>
		/// The player has seen the shop: the offers on offer now are no longer new.
		/// </summary>
		public void MarkSeen()
		{
			PlayerPrefs.SetString(SeenOffersKey, string.Join(";", OfferIds));
			Refresh();
		}

		private void Refresh()
		{
			HashSet<string> seen = new HashSet<string>(PlayerPrefs.GetString(SeenOffersKey).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
			Model.Update(OfferIds.Where(id => !seen.Contains(id)).ToList());
		}

		private IEnumerable<string> OfferIds
		{
			get { return Game.OfferPackManager.Offers.Select(offer => offer.Id); }
		}
	}
}
