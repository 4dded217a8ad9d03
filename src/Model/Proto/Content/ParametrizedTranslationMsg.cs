using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// Only tag 1 is used, so new fields must take tag 2 or higher to stay compatible.
	/// </summary>
	[ProtoContract]
	public class ParametrizedTranslationMsg
	{
		[ProtoMember(1)] public string translationId = "";
	}
}
