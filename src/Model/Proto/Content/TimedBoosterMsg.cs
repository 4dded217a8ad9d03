using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class TimedBoosterMsg
	{
		[ProtoMember(1)] public string id = "";
	}
}
