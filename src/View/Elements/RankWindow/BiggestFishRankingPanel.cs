using System.Collections.Generic;
using Assets.Code.Model.Content.Setting;
using Assets.Code.Model.Ranking;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.RankWindow
{
	/// <summary>
	/// The biggest fish caught: a row for each fish's record; a tap on a row asks for that fish's full ranking.
	/// </summary>
	public class BiggestFishRankingPanel : MonoBehaviour
	{
		public OrderedDelegate<FishRankingEntryModel> showFullRank = new OrderedDelegate<FishRankingEntryModel>();

		[SerializeField] private Transform rowsParent;
		[SerializeField] private GameObject recordPrefab;

		private readonly Dictionary<string, GameObject> rows = new Dictionary<string, GameObject>();
		private SettingsContentModel settings;

		/// <summary>
		/// The content's settings, handed to the rows that show records with them.
		/// </summary>
		public void Setup(SettingsContentModel settings)
		{
			this.settings = settings;
		}

		public void Setup(FishRankingModel model)
		{
			foreach (GameObject row in rows.Values)
			{
				Destroy(row);
			}
			rows.Clear();

			foreach (FishRankingEntryModel record in model.Records)
			{
				GameObject row = Instantiate(recordPrefab, rowsParent);
				row.SetActive(true);
				var settingsRow = row.GetComponent<ISetupable<SettingsContentModel>>();
				if (settingsRow != null)
				{
					settingsRow.Setup(settings);
				}
				row.GetComponent<ISetupable<FishRankingEntryModel>>().Setup(record);
				FishRankingEntryModel tapped = record;
				row.GetGestureHandlers().tap.Add(info =>
				{
					showFullRank.Invoke(tapped);
					return true;
				});
				rows[record.Fish.Fish.Id] = row;
			}
		}

		/// <summary>
		/// The row of the fish's record.
		/// </summary>
		public Transform GetElement(string fishId)
		{
			return rows[fishId].transform;
		}
	}
}
