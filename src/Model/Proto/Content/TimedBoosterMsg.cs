using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class TimedBoosterMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		/// <summary>
		/// All five nested messages lack initializers and stay null when absent. timeToOpen reads
		/// as 0 in that case.
		/// </summary>
		[ProtoMember(3)] public AssetBundleEntryMsg smallIconAssetBundleEntry;
		[ProtoMember(4)] public AssetBundleEntryMsg largeIconAssetBundleEntry;
		[ProtoMember(5)] public AssetBundleEntryMsg modelAssetBundleEntry;
		[ProtoMember(6)] public BoosterParamsPackMsg paramsPack;
		[ProtoMember(7)] public SinglePriceModelMsg unlockPrice;
		[ProtoMember(8)] public int timeToOpen;
	}
}
