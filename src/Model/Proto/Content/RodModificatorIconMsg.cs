using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class RodModificatorIconMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// Null when omitted from the payload.
		/// </summary>
		[ProtoMember(2)] public AssetBundleEntryMsg modificatorIcon;
	}
}
