using Assets.Code.Model.Duels;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.RankWindow
{
	/// <summary>
	/// One of the best of the last duel season: place, name and trophies; without an entry it hides.
	/// </summary>
	public class PreviousRankElement : MonoBehaviour
	{
		[SerializeField] private TextContent place;
		[SerializeField] private TextContent playerName;
		[SerializeField] private TextContent trophies;

		public void Setup(DuelRankingEntryModel entry)
		{
			gameObject.SetActive(entry != null);
			if (entry == null)
			{
				return;
			}
			place.Text = entry.Place.ToString();
			playerName.Text = entry.Profile.Name;
			trophies.Text = entry.Trophies.ToString();
		}
	}
}
