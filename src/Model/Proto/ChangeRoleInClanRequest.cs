using Assets.Code.Model.Clans;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ChangeRoleInClanRequest
	{
		[ProtoMember(1)] public int playerId;
		/// <summary>
		/// role uses RoleInClan from the Clans model directly as the wire enum.
		/// </summary>
		[ProtoMember(2)] public RoleInClan role;
	}
}
