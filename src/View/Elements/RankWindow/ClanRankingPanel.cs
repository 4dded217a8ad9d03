using System.Collections.Generic;
using Assets.Code.Model.Clans;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.RankWindow
{
	/// <summary>
	/// The clans' ranking, with the place of the player's clan; a tap on a clan asks for it.
	/// </summary>
	public class ClanRankingPanel : MonoBehaviour
	{
		public OrderedDelegate<ClanModel> clanClicked = new OrderedDelegate<ClanModel>();

		[SerializeField] private Transform rowsParent;
		[SerializeField] private GameObject clanPrefab;
		[SerializeField] private TextContent myClanPlace;

		private readonly List<GameObject> rows = new List<GameObject>();

		public void Setup(ClanRankingModel model)
		{
			// Rows of an earlier Setup are destroyed so that setting up again does not stack them.
			rows.ForEach(Destroy);
			rows.Clear();

			foreach (ClanModel clan in model.Clans)
			{
				GameObject row = Instantiate(clanPrefab, rowsParent);
				row.SetActive(true);
				row.GetComponent<ISetupable<ClanModel>>().Setup(clan);
				// Copied into a local so that each tap handler holds its own row's clan.
				ClanModel tapped = clan;
				row.GetGestureHandlers().tap.Add(info =>
				{
					clanClicked.Invoke(tapped);
					return true;
				});
				rows.Add(row);
			}

			// When the player has no clan, the place is hidden and its text left as it was.
			myClanPlace.gameObject.SetActive(model.MyClan != null);
			if (model.MyClan != null)
			{
				myClanPlace.Text = model.MyClanPlace.ToString();
			}
		}
	}
}
