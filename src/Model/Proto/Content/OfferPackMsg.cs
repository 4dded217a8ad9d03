using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class OfferPackMsg
	{
		/// <summary>
		/// All fields are strings or a sub-message. The strings default to empty, and
		/// mainscreenIconAssetBundleEntry defaults to null.
		/// </summary>
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string shopModel = "";
		[ProtoMember(3)] public string bundleId = "";
		[ProtoMember(4)] public AssetBundleEntryMsg mainscreenIconAssetBundleEntry;
		[ProtoMember(5)] public string offerPackWindowModel = "";
		[ProtoMember(6)] public string popupDescriptionTranslationId = "";
		[ProtoMember(7)] public string popupTitleTranslationId = "";
		[ProtoMember(8)] public string shopTitleTranslationId = "";
	}
}
