using System.Collections.Generic;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.View.Elements.Events.ClanEvents;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The clan event rewards waiting to be claimed, a page of reward elements at a time.
	/// </summary>
	public class ClanEventClaimRewardWindow : EventClaimRewardWindow<ClanEventClaimRewardModel, ClanEventClaimRewardElement, ClanEventClaimRewardElementInjector>
	{
		[SerializeField] private List<ClanEventClaimRewardElementInjector> elements;

		protected override List<ClanEventClaimRewardElementInjector> Elements
		{
			get { return elements; }
		}
	}
}
