using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class PrestigePointsLeagueMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// Stored as a list of pairs, so looking up by id is left to the caller.
		/// </summary>
		[ProtoMember(2)] public List<PrestigePointsForPlaceMsg> clanEventRankingMap { get; } = new List<PrestigePointsForPlaceMsg>();
	}
}
