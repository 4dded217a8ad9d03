using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class FishRecordInfo
	{
		[ProtoMember(1)] public string fishId = "";
		[ProtoMember(2)] public string playerName = "";
		[ProtoMember(3)] public float weight;
	}
}
