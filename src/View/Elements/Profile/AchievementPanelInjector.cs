using System;
using System.Collections.Generic;
using Assets.Code.Model.Quest;
using Assets.Code.View.TabbedPanels;

namespace Assets.Code.View.Elements.Profile
{
	/// <summary>
	/// Injector of the achievements tab, passing its claims on as its own.
	/// </summary>
	public class AchievementPanelInjector : TabbedWindowPanelInjector<AchievementPanel, IEnumerable<AchievementModel>>
	{
		public event Action<string> claimRewards;

		protected override void InitInstance()
		{
			base.InitInstance();
			// InitInstance may run again (first use before waking, then waking), so the panel is
			// listened to once.
			Component.claimRewards -= OnClaimRewards;
			Component.claimRewards += OnClaimRewards;
		}

		public void ShowClaimRewardsAnimation(string achievementId)
		{
			Component.ShowClaimRewardsAnimation(achievementId);
		}

		private void OnClaimRewards(string achievementId)
		{
			if (claimRewards != null)
			{
				claimRewards(achievementId);
			}
		}
	}
}
