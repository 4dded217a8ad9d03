using System;
using System.Collections.Generic;
using Assets.Code.Model.Player;
using Assets.Code.View.TabbedPanels;
using Assets.Code.View.Windows.PlayerProfileTabs.Fisheries;

namespace Assets.Code.View.Elements.Profile
{
	/// <summary>
	/// Injector of the fish collections tab, passing its claims on as its own.
	/// </summary>
	public class FishCollectionPanelInjector : TabbedWindowPanelInjector<FishCollectionPanel, List<FisheryModel>>
	{
		public event Action<FisheryModel, string> claimRewards;

		protected override void InitInstance()
		{
			base.InitInstance();
			// InitInstance may run again (first use before waking, then waking), so the panel is
			// listened to once.
			Component.claimRewards -= OnClaimRewards;
			Component.claimRewards += OnClaimRewards;
		}

		public void SetActiveFishery(FisheryModel fishery)
		{
			Component.SetActiveFishery(fishery);
		}

		public void ShowClaimRewardsAnimation(string collectionId)
		{
			Component.ShowClaimRewardsAnimation(collectionId);
		}

		private void OnClaimRewards(FisheryModel fishery, string collectionId)
		{
			if (claimRewards != null)
			{
				claimRewards(fishery, collectionId);
			}
		}
	}
}
