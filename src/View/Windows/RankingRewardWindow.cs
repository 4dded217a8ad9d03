using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Model.Content;
using Assets.Code.View.Elements;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// A ranking's rewards, one row each, the selected one (the player's) marked.
	/// </summary>
	public class RankingRewardWindow : Window, ISetupable<List<RankingRewardContentModel>, RankingRewardContentModel>
	{
		[SerializeField] private VirtualElementGroup virtualGroup;
		[SerializeField] private RankingRewardElement elementPrefab;

		public void Setup(List<RankingRewardContentModel> rewards, RankingRewardContentModel selected)
		{
			virtualGroup.Clear();
			virtualGroup.AddWithSetupable(elementPrefab, rewards, (m, e) =>
			{
				// Each time a row is set up, its reward is compared with selected using ==, so a
				// row reused for another reward is marked anew.
				e.OnSetup.Add((_g, _e, _go) => _go.GetComponent<RankingRewardElement>().SetSelected(m == selected));
			});
			virtualGroup.NotifyElementListChanged();
		}
	}
}
