using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanEventPlayerRankingEntry
	{
		[ProtoMember(1)] public int playerId;
		/// <summary>
		/// score is a double here, and place is an int.
		/// </summary>
		[ProtoMember(2)] public double score;
		[ProtoMember(3)] public int place;
	}
}
