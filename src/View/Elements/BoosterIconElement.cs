/*
 * Sets a booster icon and, when a draft state switch is assigned, picks the switch's layout from
 * the draft card count.
 */
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model;
using Dallato;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class BoosterIconElement : MonoBehaviour, ISetupable<AssetBundleEntryModel, int>
	{
		[SerializeField]
		private AssetBundleSpriteQuadContent iconElement;
		[SerializeField]
		private DraftCardsStateSwitchInjector draftStateSwitch;

		public void Setup(AssetBundleEntryModel iconModel, int draftAmount)
		{
			iconElement.AssetBundleEntryModel = iconModel;
			if (draftStateSwitch != null)
			{
				// Only counts of exactly 2 or 3 get their own states; any other count, such as 0,
				// 1 or 4, falls back to BASIC.
				if (draftAmount == 2)
				{
					draftStateSwitch.Component.Switch(DraftCardsStateSwitch.State.TWO_CARDS);
				}
				else if (draftAmount == 3)
				{
					draftStateSwitch.Component.Switch(DraftCardsStateSwitch.State.THREE_CARDS);
				}
				else
				{
					draftStateSwitch.Component.Switch(DraftCardsStateSwitch.State.BASIC);
				}
			}
		}
	}
}
