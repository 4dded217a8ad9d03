using Assets.Code.Model.Content;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Duels
{
	/// <summary>
	/// One row of a duel ranking: place, player and trophies.
	/// </summary>
	public class DuelRankingEntryModel
	{
		public DuelRankingEntryModel(DuelRankingEntry proto, ContentModel content)
		{
			Place = proto.place;
			Profile = new PlayerProfileModel(proto.profile ?? new PlayerProfile(), content);
			Trophies = proto.trophies;
		}

		public int Place { get; }
		public PlayerProfileModel Profile { get; }
		public int Trophies { get; }
	}
}
