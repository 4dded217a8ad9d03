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
		/// <summary>The biggest fish the player has caught; none before the first catch.</summary>
		[ProtoMember(7)] public FishRecordInfo bestFish;
		/// <summary>Whether the player may still choose a new name.</summary>
		[ProtoMember(8)] public bool nameChangePossible;
	}
}
