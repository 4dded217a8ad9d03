using System.Collections.Generic;

namespace Assets.Code.Model.Clans
{
	/// <summary>
	/// The clans ranked by prestige, best first, and where the player's clan stands.
	/// </summary>
	public class ClanRankingModel
	{
		public List<ClanModel> Clans { get; }

		/// <summary>
		/// The player's clan in Clans, or null when it is not ranked or the player is in no clan.
		/// </summary>
		public ClanModel MyClan { get; }

		/// <summary>
		/// 1 for the first; 0 when MyClan is null.
		/// </summary>
		public int MyClanPlace
		{
			get { return MyClan == null ? 0 : Clans.IndexOf(MyClan) + 1; }
		}

		public ClanRankingModel(List<ClanModel> clans, ClanModel myClan)
		{
			Clans = clans;
			MyClan = myClan == null ? null : clans.Find(c => c.Id == myClan.Id);
		}
	}
}
