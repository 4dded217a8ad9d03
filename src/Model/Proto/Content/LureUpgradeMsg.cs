using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class LureUpgradeMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public AssetBundleEntryMsg smallIconAssetBundleEntry;
		[ProtoMember(3)] public AssetBundleEntryMsg largeIconAssetBundleEntry;
		[ProtoMember(4)] public AssetBundleEntryMsg modelAssetBundleEntry;
		[ProtoMember(5)] public PriceModelMsg fusionPrice;
		/// <summary>
		/// Float fields, including probablity, meanWeight and weightStandardDeviance, read 0 when
		/// absent.
		/// </summary>
		[ProtoMember(6)] public float probablity;
		[ProtoMember(7)] public int fusionQuantity;
		[ProtoMember(8)] public int fuseExpReward;
		[ProtoMember(9)] public float meanWeight;
		[ProtoMember(10)] public float weightStandardDeviance;
	}
}
