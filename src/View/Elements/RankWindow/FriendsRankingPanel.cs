using System.Collections.Generic;
using Assets.Code.Model.Duels;
using UnityEngine;

namespace Assets.Code.View.Elements.RankWindow
{
	/// <summary>
	/// The ranking of the player's friends; until the player has connected with Facebook, the prompt to connect shows
	/// instead.
	/// </summary>
	public class FriendsRankingPanel : MonoBehaviour
	{
		[SerializeField] private DuelRankingPanel ranking;
		[SerializeField] private GameObject connectPrompt;

		public void Setup(Model model)
		{
			connectPrompt.SetActive(!model.IsConnectedToFB);
			ranking.gameObject.SetActive(model.IsConnectedToFB);
			if (model.IsConnectedToFB)
			{
				ranking.Setup(model.Ranking);
			}
		}

		public class Model
		{
			public Model(List<DuelRankingEntryModel> ranking, bool isConnectedToFB)
			{
				Ranking = ranking;
				IsConnectedToFB = isConnectedToFB;
			}

			public List<DuelRankingEntryModel> Ranking { get; }

			public bool IsConnectedToFB { get; }
		}
	}
}
