/*
 * Shows the booster's large icon and passes its translation id as the text of a localized text
 * field whenever the model changes.
 */
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Content.Reward;
using Dallato;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class BoosterSummaryIconElement : SetupableElement<ClaimableRewardPartModel>
	{
		[SerializeField]
		private AssetBundleSpriteQuadContent icon;
		[SerializeField]
		private LockitTextContent nameText;

		protected override void OnModelChanged()
		{
			icon.AssetBundleEntryModel = model.BoosterInfo.LargeIcon;
			nameText.Text = model.BoosterInfo.TranslationId;
		}
	}
}
