/*
 * Shows a pack's icon with a text amount, refreshing both whenever the element's model changes.
 */
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Model.Content.Reward;
using Dallato;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class BoosterAdditionalInfoElement : SetupableElement<PackAmountElementContentModel>
	{
		[SerializeField]
		private string prefix = "";

		[SerializeField]
		private TextContent textContent;
		[SerializeField]
		private AssetBundleSpriteQuadContent icon;

		protected override void OnModelChanged()
		{
			base.OnModelChanged();
			icon.AssetBundleEntryModel = model.Pack.PackIcon;
			// Only the lower bound of the amount range is shown: a Min of 3 with prefix "x" gives
			// "x3".
			SetupAmount(model.Amount.Min);
		}

		private void SetupAmount(float amount)
		{
			textContent.Text = $"{prefix}{amount.ToString()}";
		}
	}
}
