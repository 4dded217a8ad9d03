using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class FishMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public AssetBundleEntryMsg iconAssetBundleEntry;
		[ProtoMember(3)] public AssetBundleEntryMsg modelAssetBundleEntry;
		[ProtoMember(4)] public string fishCategory = "";
		[ProtoMember(5)] public int hp;
		[ProtoMember(6)] public bool isBoss;
		[ProtoMember(7)] public string rank = "";
		[ProtoMember(8)] public string bravery = "";
		[ProtoMember(9)] public float maxWeight;
		/// <summary>
		/// Sub-message fields such as sizeOnScreen and tags stay null when absent, unlike the
		/// string fields, which default to empty.
		/// </summary>
		[ProtoMember(10)] public MinMaxMsg sizeOnScreen;
		[ProtoMember(11)] public float comboSizeZone;
		[ProtoMember(12)] public string infoTranslationId = "";
		[ProtoMember(13)] public string descriptionTranslationId = "";
		[ProtoMember(14)] public int maxPoints;
		[ProtoMember(15)] public TagsListMsg tags;
	}
}
