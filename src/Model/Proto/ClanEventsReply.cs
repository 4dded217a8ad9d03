using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanEventsReply
	{
		/// <summary>The events of the player's clan; none when the player is in no clan.</summary>
		[ProtoMember(1)] public List<ClanEventInfo> events { get; } = new List<ClanEventInfo>();
	}
}
