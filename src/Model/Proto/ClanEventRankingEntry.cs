using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanEventRankingEntry
	{
		[ProtoMember(1)] public ClanInfo info;
		[ProtoMember(2)] public double score;
		[ProtoMember(3)] public int place;
		/// <summary>
		/// prestigePointsDelta is a signed int, so negative changes can be represented.
		/// </summary>
		[ProtoMember(4)] public int prestigePointsDelta;
	}
}
