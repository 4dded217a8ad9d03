/*
 * Shows a boss's name and puts its icon in every assigned icon slot, then marks the slot achieved
 * or locked depending on whether the boss is caught.
 */
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class BossQuestInfo : MonoBehaviour
	{
		[SerializeField]
		private TextContent bossName;
		[SerializeField]
		private AssetBundleSpriteQuadContent[] bossIcons;
		[SerializeField]
		private BossSlotStateSwitch stateSwitch;

		public void Setup(FisheryModel fisheryModel, BossDataModel boss)
		{
			bossName.Text = boss.Fish.TranslationId;
			foreach (AssetBundleSpriteQuadContent bossIcon in bossIcons)
			{
				bossIcon.AssetBundleEntryModel = boss.Fish.LargeIcon;
			}
			if (boss.IsCaught)
			{
				stateSwitch.Switch(BossSlotStateSwitch.State.BOSS_ACHIEVED);
			}
			else
			{
				stateSwitch.Switch(BossSlotStateSwitch.State.BOSS_LOCKED);
			}
		}

		public void MarkDisabled()
		{
			// Forces the locked look whether or not the boss was caught, overriding whatever Setup
			// chose.
			stateSwitch.Switch(BossSlotStateSwitch.State.BOSS_LOCKED);
		}
	}
}
