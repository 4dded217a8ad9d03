using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class LanguageMsg
	{
		[ProtoMember(1)] public int id;
	}
}
