using Assets.Code.Model.Clans;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanBoardMsg
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public PlayerProfile author;
		[ProtoMember(3)] public int secondsSinceCreation;
		[ProtoMember(4)] public string message = "";
		/// <summary>
		/// authorRole travels with the message, separate from the author profile.
		/// </summary>
		[ProtoMember(5)] public RoleInClan authorRole;
	}
}
