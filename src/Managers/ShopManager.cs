using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;
using Assets.Code.Utils.Logging;
using UnityEngine;

namespace Assets.Code.Managers
{
	/// <summary>
	/// Buys shop items with the player's resources. A price is paid in the first of its resources the player has
	/// enough of: the default price, else the alternative one; with neither, nothing is bought. Also counts the shop
	/// items the player has not seen: those of the content missing from the ids kept when the count was last cleared.
	/// </summary>
	public class ShopManager : AbstractGameManager
	{
		private const string TAG = "ShopManager";
		private const string SeenItemsKey = "shop_seen_items";

		public NewItemsModel NewItemsModel { get; } = new NewItemsModel();

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			NewItemsModel.update += OnNewItemsChanged;
		}

		public override void OnGameModelAvailable()
		{
			base.OnGameModelAvailable();
			HashSet<string> seen = new HashSet<string>(PlayerPrefs.GetString(SeenItemsKey).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
			NewItemsModel.NewItemsCount = ShopItemIds.Count(id => !seen.Contains(id));
		}

		/// <summary>
		/// Calls onEnough with the price the player can pay; when the player can pay none, nothing is called.
		/// </summary>
		public void CheckResources(PriceContentModel price, Action<SinglePriceContentModel> onEnough, ShopEnterModel enterModel)
		{
			SinglePriceContentModel payable = GetPayablePrice(price);
			if (payable == null)
			{
				Log.Info(this, TAG, "not enough resources (" + enterModel.Source + ")");
				return;
			}
			onEnough(payable);
		}

		/// <summary>
		/// Sends the purchase when the player can pay, and gives onSuccess the reward bought. When the player lacks the
		/// resources, here or as the server finds, onNotEnoughResources gets the shop entry to get more; any other
		/// refusal calls onFail.
		/// </summary>
		public void Buy(IShopItem item, Action<ClaimableRewardModel> onSuccess, Action onFail, Action<ShopEnterModel> onNotEnoughResources)
		{
			SinglePriceContentModel payable = GetPayablePrice(item.Price);
			if (payable == null)
			{
				onNotEnoughResources(ShopEnterModel.FromResourceDeficiency.ToBuyShopItem);
				return;
			}
			BuyShopItemRequest request = new BuyShopItemRequest { itemId = item.Id, resource = payable.ResourceType.ToProto() };
			Game.ConnectionManager.SendDataAndRegister<BuyShopItemRequest, BuyShopItemReply>(request, reply =>
			{
				if (reply.player != null)
				{
					Game.PlayerManager.Player.Update(reply.player);
				}
				switch (reply.status)
				{
					case BuyShopItemReply.Status.OK:
						onSuccess(Game.RewardManager.Create(reply.reward));
						break;
					case BuyShopItemReply.Status.NOT_ENOUGH_RESOURCES:
						onNotEnoughResources(ShopEnterModel.FromResourceDeficiency.ToBuyShopItem);
						break;
					default:
						Log.Warning(this, TAG, "buying " + item.Id + " refused: " + reply.status);
						onFail();
						break;
				}
			});
		}

		private SinglePriceContentModel GetPayablePrice(PriceContentModel price)
		{
			ResourcesModel resources = Game.PlayerManager.Player.Resources;
			if (resources.CanPay(price.DefaultPrice))
			{
				return price.DefaultPrice;
			}
			if (price.HasAlternativePrice && resources.CanPay(price.AlternativePrice))
			{
				return price.AlternativePrice;
			}
			return null;
		}

		private IEnumerable<string> ShopItemIds
		{
			get { return Content.ShopCategoryContentModels.SelectMany(category => category.Items).Select(item => item.Id); }
		}

		/// <summary>
		/// Cleared: the player has seen the shop, so every item in it now counts as seen.
		/// </summary>
		private void OnNewItemsChanged()
		{
			if (NewItemsModel.NewItemsCount == 0 && Content != null)
			{
				PlayerPrefs.SetString(SeenItemsKey, string.Join(";", ShopItemIds));
			}
		}
	}
}
