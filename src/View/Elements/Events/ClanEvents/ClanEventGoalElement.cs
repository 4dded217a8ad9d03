using System;
using Assets.Code.Gui;
using Assets.Code.Model.Events.ClanEvents;
using UnityEngine;

namespace Assets.Code.View.Elements.Events.ClanEvents
{
	/// <summary>
	/// A goal of a clan event: as any event goal, with a button that asks for the goal's ranking of
	/// the clan's members.
	/// </summary>
	public class ClanEventGoalElement : EventGoalElement<ClanEventGoalModel>
	{
		public event Action<ClanEventGoalModel, ClanEventGoalElement> rankingClicked;

		[SerializeField]
		private Button rankingButton;

		protected override void Awake()
		{
			base.Awake();
			rankingButton.clicked += OnRankingClicked;
		}

		private void OnRankingClicked(Button button)
		{
			if (rankingClicked != null)
			{
				rankingClicked(Model, this);
			}
		}
	}
}
