using Assets.Code.Model;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A slot of the shop: what its item costs.
	/// </summary>
	public class ShopItemSlot : MonoBehaviour, ISetupable<IShopItem>
	{
		[SerializeField] private TextContent priceText;

		public void Setup(IShopItem shopItem)
		{
			priceText.Text = shopItem.Price.DefaultPrice.Price.ToString();
		}
	}
}
