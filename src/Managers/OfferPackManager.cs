using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Managers.Network;
using Assets.Code.Model;
using Assets.Code.Model.Proto;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The offer packs the server offers the player: asked for once the player is logged in, and told again whenever
	/// the server changes them. The best is the one worth the most times its price (of those worth the same, the first
	/// the server names). It is to be shown once: OfferPackShown is cleared whenever another pack becomes the best.
	/// </summary>
	public class OfferPackManager : AbstractGameManager
	{
		public event Action offersChanged;

		public List<OfferPackModel> Offers { get; private set; } = new List<OfferPackModel>();

		/// <summary>
		/// Null while nothing is offered.
		/// </summary>
		public OfferPackModel BestOfferPack { get; private set; }

		public bool OfferPackShown { get; set; }

		/// <summary>
		/// Whether an offer pack on offer is new to the player. Cleared when the player enters the shop, which marks
		/// the offers as seen.
		/// </summary>
		public bool HasNewBundle
		{
			get { return Game.LocalShopOffersManager.Model.NewItemsIds.Count > 0; }
			set
			{
				if (!value)
				{
					Game.LocalShopOffersManager.MarkSeen();
				}
			}
		}

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			Game.PlayerManager.initialized += OnPlayerInitialized;
			ResponseListener<OfferPacksMessage>.ResponseAfterPlayerInit(OnOffers, Game.PlayerManager, Game.ConnectionManager);
		}

		private void OnPlayerInitialized()
		{
			Game.ConnectionManager.SendDataAndRegister<OfferPacksRequest, OfferPacksMessage>(new OfferPacksRequest(), OnOffers);
		}

		private void OnOffers(OfferPacksMessage message)
		{
			Offers = message.offerPackIds.Select(id => new OfferPackModel(Content.GetOfferPack(id))).ToList();
			OfferPackModel best = null;
			foreach (OfferPackModel offer in Offers)
			{
				if (best == null || offer.Value > best.Value)
				{
					best = offer;
				}
			}
			if (best == null || BestOfferPack == null || best.Id != BestOfferPack.Id)
			{
				OfferPackShown = false;
			}
			BestOfferPack = best;
			if (offersChanged != null)
			{
				offersChanged();
			}
		}
	}
}
