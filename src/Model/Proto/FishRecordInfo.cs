using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class FishRecordInfo
	{
		[ProtoMember(1)] public string fishId = "";
		[ProtoMember(2)] public string playerName = "";
		[ProtoMember(3)] public float weight;
		/// <summary>The place in the fish's ranking, from 1; 0: the player has not caught the fish.</summary>
		[ProtoMember(4)] public int place;
		/// <summary>The gear the fish was caught with.</summary>
		[ProtoMember(5)] public ExtendedGearSimpleInfo gear;
	}
}
