using System.Collections.Generic;
using Assets.Code.Enums.Duels;
using Assets.Code.Model.Content;
using Assets.Code.Model.Duels;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;

namespace Assets.Code.Model.Ranking
{
	/// <summary>
	/// The duel rankings of the season, global and of the player's country, each with the player's
	/// row; the previous season's league; when the season ends. Each download fills its own list and
	/// leaves the other as it was.
	/// </summary>
	public class DuelRankingModel : BaseUpdatableModel
	{
		public DuelRankingModel()
		{
			GlobalRanking = new List<DuelRankingEntryModel>();
			CountryRanking = new List<DuelRankingEntryModel>();
		}

		public void Update(DuelRankDownloadModel mode, DuelRankingReply reply, ContentModel content)
		{
			var entries = reply.entries.ConvertAll(e => new DuelRankingEntryModel(e, content));
			var player = reply.player == null ? null : new DuelRankingEntryModel(reply.player, content);
			if (mode == DuelRankDownloadModel.GLOBAL)
			{
				GlobalRanking = entries;
				PlayerRankingEntry = player;
			}
			else
			{
				CountryRanking = entries;
				PlayerLocalRankingEntry = player;
			}
			// The previous league comes only when asked for; a reply without it keeps the one held.
			if (reply.previousLeague.Count > 0)
			{
				PreviousLeague = reply.previousLeague.ConvertAll(e => new DuelRankingEntryModel(e, content));
			}
			// Seconds left in the reply, kept as a time on the Timer clock.
			TimeToEnd = Timer.TimeFromStart + reply.timeToEnd;
			SignalUpdate();
		}

		public List<DuelRankingEntryModel> GlobalRanking { get; private set; }
		public List<DuelRankingEntryModel> CountryRanking { get; private set; }
		public DuelRankingEntryModel PlayerRankingEntry { get; private set; }
		public DuelRankingEntryModel PlayerLocalRankingEntry { get; private set; }
		public List<DuelRankingEntryModel> PreviousLeague { get; private set; }
		public float TimeToEnd { get; private set; }
	}
}
