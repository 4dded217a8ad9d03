using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ShortEventBasketRefMsg
	{
		/// <summary>
		/// A single-id reference that is empty when the field is absent.
		/// </summary>
		[ProtoMember(1)] public string id = "";
	}
}
