using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class FreeRewardMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		/// <summary>
		/// Reads 0 when the field is missing from the payload.
		/// </summary>
		[ProtoMember(3)] public int maxAmount;
		[ProtoMember(4)] public string reward = "";
	}
}
