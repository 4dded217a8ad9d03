using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class BoosterMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		/// <summary>
		/// The four AssetBundleEntryMsg fields on tags 3, 4, 5 and 7 can each be null on their own.
		/// </summary>
		[ProtoMember(3)] public AssetBundleEntryMsg smallIconAssetBundleEntry;
		[ProtoMember(4)] public AssetBundleEntryMsg largeIconAssetBundleEntry;
		[ProtoMember(5)] public AssetBundleEntryMsg modelAssetBundleEntry;
		/// <summary>
		/// paramsPack is a message and is null when absent.
		/// </summary>
		[ProtoMember(6)] public BoosterParamsPackMsg paramsPack;
		[ProtoMember(7)] public AssetBundleEntryMsg packElementIconAssetBundleEntry;
	}
}
