using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class GuaranteedRankMsg
	{
		/// <summary>
		/// A missing rank deserializes as COMMON, the enum's zero member.
		/// </summary>
		[ProtoMember(1)] public RarityEnumProto rank;
		[ProtoMember(2)] public int amount;
	}
}
