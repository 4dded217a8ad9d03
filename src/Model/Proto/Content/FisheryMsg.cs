using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class FisheryMsg
	{
		/// <summary>
		/// Tag numbers, not declaration order, define the wire layout: order is tag 1 and id is tag
		/// 2. Renumbering would break existing content.
		/// </summary>
		[ProtoMember(1)] public int order;
		[ProtoMember(2)] public string id = "";
		[ProtoMember(3)] public string translationId = "";
		[ProtoMember(4)] public AssetBundleEntryMsg smallIconAssetBundleEntry;
		[ProtoMember(5)] public AssetBundleEntryMsg largeIconAssetBundleEntry;
		[ProtoMember(6)] public AssetBundleEntryMsg modelAssetBundleEntry;
		[ProtoMember(7)] public int rank;
		[ProtoMember(8)] public string eqId = "";
		[ProtoMember(9)] public string defaultLure = "";
		[ProtoMember(10)] public List<string> listOfFish { get; } = new List<string>();
		[ProtoMember(11)] public List<BossDataMsg> bossesData { get; } = new List<BossDataMsg>();
		[ProtoMember(12)] public MinimalLevelMsg minimalLevel;
		[ProtoMember(13)] public string descriptionId = "";
		[ProtoMember(14)] public SoundMsg ambient;
		[ProtoMember(15)] public List<FishCollectionMsg> fishCollections { get; } = new List<FishCollectionMsg>();
		[ProtoMember(16)] public string storyQuestsGroupId = "";
	}
}
