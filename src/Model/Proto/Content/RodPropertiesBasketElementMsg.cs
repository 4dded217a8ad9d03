using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class RodPropertiesBasketElementMsg
	{
		/// <summary>
		/// A single string field, empty when absent.
		/// </summary>
		[ProtoMember(1)] public string element = "";
	}
}
