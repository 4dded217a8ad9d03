using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class DuelRankingEntry
	{
		[ProtoMember(1)] public int place;
		/// <summary>
		/// profile stays null when absent, and place and trophies then read as 0.
		/// </summary>
		[ProtoMember(2)] public PlayerProfile profile;
		[ProtoMember(3)] public int trophies;
	}
}
