using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class FishingDetails
	{
		/// <summary>
		/// These are six separate point components; nothing here sums them into a total.
		/// </summary>
		[ProtoMember(1)] public int pointsForLevel;
		[ProtoMember(2)] public int pointsForBuffs;
		[ProtoMember(3)] public int pointsForPerks;
		[ProtoMember(4)] public int pointsForCombo;
		[ProtoMember(5)] public int pointsForLuck;
		[ProtoMember(6)] public int pointsForGear;
	}
}
