using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Model;
using Assets.Code.Model.Content.Duels;
using Assets.Code.View.Elements;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The duel leagues, one row each in their order; the row of the league the window opens at
	/// (InitLeague, the player's) is marked by the row itself.
	/// </summary>
	public class RankInfoWindow : Window, ISetupable<RankInfoWindow.Model>
	{
		public class Model
		{
			public List<RankInfoEntryModel> Leagues;
			public LeagueContentModel InitLeague;
		}

		[SerializeField] private VirtualElementGroup virtualGroup;
		[SerializeField] private LeagueDetailsElement elementPrefab;

		public void Setup(Model model)
		{
			virtualGroup.Clear();
			virtualGroup.AddWithSetupable(elementPrefab, model.Leagues);
			virtualGroup.NotifyElementListChanged();
		}
	}
}
