using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.RankWindow
{
	/// <summary>
	/// Tells about the leagues: the trophies the last league starts at.
	/// </summary>
	public class LeagueInfoTooltip : MonoBehaviour
	{
		[SerializeField] private TextContent lastLeagueMinTrophies;

		public void Setup(int lastLeagueMinTrophies)
		{
			this.lastLeagueMinTrophies.Text = lastLeagueMinTrophies.ToString();
		}
	}
}
