using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class UI_DisableElementMsg
	{
		/// <summary>
		/// id starts as an empty string and is replaced only when tag 1 is present.
		/// </summary>
		[ProtoMember(1)] public string id = "";
	}
}
