using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ResourceIconMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// Both icon entries stay null when omitted.
		/// </summary>
		[ProtoMember(2)] public AssetBundleEntryMsg smallIconAssetBundleEntry;
		[ProtoMember(3)] public AssetBundleEntryMsg largeIconAssetBundleEntry;
	}
}
