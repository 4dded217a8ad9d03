using Assets.Code.Enums;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Model.Content.Reward;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A card inside a booster: the icon of one rarity's lure cards and how many at least the
	/// booster holds.
	/// </summary>
	public class BoosterCardInsideElement : MonoBehaviour
	{
		[SerializeField] private AssetBundleSpriteQuadContent icon;
		[SerializeField] private TextContent amountText;

		public void Setup(RarityEnum rarity, int amount)
		{
			icon.AssetBundleEntryModel = PackElementsContentModel.CreateLureRewardIcon(rarity);
			amountText.Text = amount.ToString();
		}
	}
}
