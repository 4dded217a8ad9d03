using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class BuffMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		[ProtoMember(3)] public AssetBundleEntryMsg smallIconAssetBundleEntry;
		[ProtoMember(4)] public AssetBundleEntryMsg largeIconAssetBundleEntry;
		/// <summary>
		/// modifier is a float that reads 0 when absent; modifierTranslationId is a separate
		/// string.
		/// </summary>
		[ProtoMember(5)] public float modifier;
		[ProtoMember(6)] public BuffTypeEnumProto type;
		[ProtoMember(7)] public string modifierTranslationId = "";
		[ProtoMember(8)] public string hintTranslationId = "";
		[ProtoMember(9)] public string lockId = "";
		/// <summary>
		/// availableInDuel decodes as false both when sent false and when absent.
		/// </summary>
		[ProtoMember(10)] public bool availableInDuel;
	}
}
