using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Events.ShortEvents;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Events.ShortEvents
{
	/// <summary>
	/// A row of a short event's ranking rewards: the places it is for ("4-10", "11-25%"), its reward,
	/// and whether it is the player's.
	/// </summary>
	public class ShortEventRankingRewardElement : MonoBehaviour, ISetupable<ShortEventRankingRewardModel>
	{
		[SerializeField] private TextContent rangeText;
		[SerializeField] private List<IconPackElementInjector> rewardElements;
		[SerializeField] private PackLayout rewardsLayout;
		[SerializeField] private ToggleStateSwitch playerRewardSwitch;

		public void Setup(ShortEventRankingRewardModel model)
		{
			string range = model.Min >= model.Max ? model.Max.ToString() : model.Min + "-" + model.Max;
			rangeText.Text = model.UsePercent ? range + "%" : range;
			PackElement.SetupElements(rewardElements, model.Reward, rewardsLayout);
			playerRewardSwitch.Switch(model.IsPlayerReward);
		}
	}
}
