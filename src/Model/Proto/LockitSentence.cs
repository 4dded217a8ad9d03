using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class LockitSentence
	{
		/// <summary>
		/// id and text both start as empty strings, never null, before decoding.
		/// </summary>
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string text = "";
	}
}
