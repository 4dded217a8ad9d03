using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Events.ClanEvents
{
	/// <summary>
	/// A claimable reward of a clan event: the event's title and what the reward holds; its button
	/// asks for the reward.
	/// </summary>
	public class ClanEventClaimRewardElement : EventClaimRewardElement<ClanEventClaimRewardModel>, ISetupable<ClanEventClaimRewardModel>
	{
		[SerializeField] private TextContent eventTitle;
		[SerializeField] private List<IconPackElementInjector> rewardElements;

		public void Setup(ClanEventClaimRewardModel model)
		{
			Model = model;
			eventTitle.Text = Lockit.GetLockit(model.EventTitleId);
			PackElement.SetupElements(rewardElements, model.Reward);
		}
	}
}
