/*
 * Builds a read-only view of one clan application from its proto. It wraps the applicant's profile
 * and turns the remaining lifetime into an absolute expiry time.
 */
using Assets.Code.Model.Content;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Clans
{
	public class ClanApplicationModel
	{
		public int Id { get; }
		public PlayerProfileModel Player { get; }
		public TimeModel ExpireTime { get; }

		public ClanApplicationModel(ClanApplicationInfo info, ContentModel content)
		{
			Id = info.id;
			Player = new PlayerProfileModel(info.playerInfo, content);
			ExpireTime = TimeModel.FromSecondsFromNow(info.lifeTime);
		}
	}
}
