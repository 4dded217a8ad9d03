using Assets.Code.Model.Content;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Clans
{
	/// <summary>
	/// A clan member: who they are and their rank.
	/// </summary>
	public class ClanMemberModel
	{
		public PlayerProfileModel Profile { get; }
		public RoleInClan Role { get; }

		public ClanMemberModel(ClanMemberInfo info, ContentModel content)
		{
			Profile = new PlayerProfileModel(info.profile, content);
			Role = info.role;
		}
	}
}
