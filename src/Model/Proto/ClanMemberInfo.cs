using Assets.Code.Model.Clans;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanMemberInfo
	{
		[ProtoMember(1)] public PlayerProfile profile;
		/// <summary>
		/// role is sent alongside the profile, not inside it.
		/// </summary>
		[ProtoMember(2)] public RoleInClan role;
	}
}
