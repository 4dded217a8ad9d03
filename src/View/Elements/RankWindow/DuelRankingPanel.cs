using System.Collections.Generic;
using Assets.Code.Model.Duels;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.RankWindow
{
	/// <summary>
	/// A duel ranking: a row for each entry, in the ranking's order.
	/// </summary>
	public class DuelRankingPanel : MonoBehaviour
	{
		[SerializeField] private VirtualElementGroup entries;
		[SerializeField] private GameObject entryPrefab;

		public void Setup(IEnumerable<DuelRankingEntryModel> ranking)
		{
			entries.Clear();
			foreach (DuelRankingEntryModel entry in ranking)
			{
				// Each row keeps its entry in Data and is set up from it when shown, not from a
				// captured loop variable.
				var element = new VirtualElement(entries, entryPrefab) { Data = entry };
				element.OnSetup.Add((group, e, row) => row.GetComponent<ISetupable<DuelRankingEntryModel>>().Setup((DuelRankingEntryModel)e.Data));
				entries.elements.Add(element);
			}
			entries.NotifyElementListChanged();
		}
	}
}
