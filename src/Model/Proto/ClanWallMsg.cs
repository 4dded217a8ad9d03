using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	/// <summary>
	/// A message on a clan's wall: a member's chat line, or, when lureId is set, a member's request for cards of
	/// that lure, with the cards asked for and those donated so far.
	/// </summary>
	[ProtoContract]
	public class ClanWallMsg
	{
		[ProtoMember(1)] public long id;
		[ProtoMember(2)] public PlayerProfile author;
		[ProtoMember(4)] public string text = "";
		[ProtoMember(5)] public List<int> likedBy { get; } = new List<int>();
		[ProtoMember(6)] public string lureId = "";
		[ProtoMember(7)] public int requested;
		[ProtoMember(8)] public int received;
	}
}
