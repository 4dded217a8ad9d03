using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class DuelChatMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		/// <summary>
		/// iconAssetBundleEntry stays null when the message omits it.
		/// </summary>
		[ProtoMember(3)] public AssetBundleEntryMsg iconAssetBundleEntry;
	}
}
