using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class MyClanReply
	{
		/// <summary>Null when the player is in no clan.</summary>
		[ProtoMember(1)] public ClanInfo clan;
		/// <summary>Applications waiting for the clan; sent to its leader and co-leaders only.</summary>
		[ProtoMember(2)] public List<ClanApplicationInfo> applications { get; } = new List<ClanApplicationInfo>();
		[ProtoMember(3)] public List<ClanBoardMsg> board { get; } = new List<ClanBoardMsg>();
		[ProtoMember(4)] public int unreadWallMessages;
		/// <summary>Whether the player has opened the clan's current chest.</summary>
		[ProtoMember(5)] public bool chestOpened;
		/// <summary>The clan's wall, oldest first: chat lines and card requests.</summary>
		[ProtoMember(6)] public List<ClanWallMsg> wall { get; } = new List<ClanWallMsg>();
	}
}
