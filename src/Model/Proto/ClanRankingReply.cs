using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	/// <summary>
	/// List order carries the ranking, so sorting or inserting locally changes what it means.
	/// </summary>
	[ProtoContract]
	public class ClanRankingReply
	{
		/// <summary>Best first.</summary>
		[ProtoMember(1)] public List<ClanInfo> clans { get; } = new List<ClanInfo>();
	}
}
