using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class LanguageMsg
	{
		/// <summary>
		/// A numeric id, unlike most ids here, which are strings; absent reads as 0.
		/// </summary>
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public string code = "";
		[ProtoMember(3)] public string translationId = "";
	}
}
