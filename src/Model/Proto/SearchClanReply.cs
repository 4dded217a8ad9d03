using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class SearchClanReply
	{
		/// <summary>
		/// Getter-only list, filled in place when decoded, so it is never null.
		/// </summary>
		[ProtoMember(1)] public List<ClanInfo> clans { get; } = new List<ClanInfo>();
	}
}
