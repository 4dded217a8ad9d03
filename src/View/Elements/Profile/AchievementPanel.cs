using System;
using System.Collections.Generic;
using Assets.Code.Model.Quest;
using Assets.Code.View.TabbedPanels;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Profile
{
	/// <summary>
	/// The achievements tab: a slot for each achievement; a tap on a claimable one asks to claim its
	/// rewards.
	/// </summary>
	public class AchievementPanel : SimpleTabbedWindowPanel<IEnumerable<AchievementModel>>
	{
		public event Action<string> claimRewards;

		[SerializeField] private AchievementSlotElement slotPrefab;
		[SerializeField] private Transform slotsParent;

		private readonly Dictionary<AchievementModel, AchievementSlotElement> slots = new Dictionary<AchievementModel, AchievementSlotElement>();

		protected override void SetupPanel(IEnumerable<AchievementModel> achievements)
		{
			foreach (AchievementSlotElement slot in slots.Values)
			{
				Destroy(slot.gameObject);
			}
			slots.Clear();

			foreach (AchievementModel achievement in achievements)
			{
				AchievementSlotElement slot = Instantiate(slotPrefab, slotsParent);
				slot.gameObject.SetActive(true);
				slot.Setup(achievement);
				AchievementModel tapped = achievement;
				slot.gameObject.GetGestureHandlers().tap.Add(info =>
				{
					OnSlotTapped(tapped);
					return true;
				});
				slots[achievement] = slot;
			}
		}

		/// <summary>
		/// The claimed achievement's slot shows its model again: the next level, or done.
		/// </summary>
		public void ShowClaimRewardsAnimation(string achievementId)
		{
			foreach (KeyValuePair<AchievementModel, AchievementSlotElement> slot in slots)
			{
				if (slot.Key.Id == achievementId)
				{
					slot.Value.Setup(slot.Key);
				}
			}
		}

		private void OnSlotTapped(AchievementModel achievement)
		{
			if (achievement.IsClaimable && claimRewards != null)
			{
				claimRewards(achievement.Id);
			}
		}
	}
}
