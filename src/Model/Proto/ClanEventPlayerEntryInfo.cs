using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanEventPlayerEntryInfo
	{
		[ProtoMember(1)] public int playerId;
		/// <summary>
		/// value is long, while ClanEventPlayerRankingEntry.score is double.
		/// </summary>
		[ProtoMember(2)] public long value;
		[ProtoMember(3)] public bool canParticipate;
	}
}
