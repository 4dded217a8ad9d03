using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class PlayerProfile
	{
		[ProtoMember(1)] public string name = "";
		[ProtoMember(2)] public string country = "";
		[ProtoMember(3)] public int level;
		[ProtoMember(4)] public string leagueId = "";
		[ProtoMember(5)] public int playerId;
		[ProtoMember(6)] public int fishingCount;
	}
}
