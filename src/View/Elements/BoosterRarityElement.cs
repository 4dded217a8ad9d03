/*
 * Shows one rarity's lure count with a reward icon built from that rarity, and hides itself when
 * the count is zero or less.
 */
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Model;
using Assets.Code.Model.Content.Reward;
using Dallato;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class BoosterRarityElement : SetupableElement<RarityAmountModel>
	{
		[SerializeField]
		private AssetBundleSpriteQuadContent icon;
		[SerializeField]
		private TextContent countText;

		protected override void OnModelChanged()
		{
			base.OnModelChanged();
			if (model.Amount > 0)
			{
				gameObject.SetActive(true);
				countText.Text = model.Amount.ToString();
				// The icon comes from the rarity, not from the model.
				icon.AssetBundleEntryModel = PackElementsContentModel.CreateLureRewardIcon(model.Rarity);
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
	}
}
