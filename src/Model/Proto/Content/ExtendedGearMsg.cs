using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ExtendedGearMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string basicTranslationId = "";
		/// <summary>
		/// Basic and premium variants each carry their own model, line, icon and contest entries,
		/// and any of them can be null.
		/// </summary>
		[ProtoMember(3)] public AssetBundleEntryMsg basicGearModelAssetBundleEntry;
		[ProtoMember(4)] public AssetBundleEntryMsg premiumGearModelAssetBundleEntry;
		[ProtoMember(5)] public PriceModelMsg premiumUpgradePrice;
		[ProtoMember(6)] public AssetBundleEntryMsg lineModelAssetBundleEntry;
		[ProtoMember(7)] public AssetBundleEntryMsg premiumLineModelAssetBundleEntry;
		[ProtoMember(8)] public List<ExtendedGearSlotUpgradeMsg> upgrades { get; } = new List<ExtendedGearSlotUpgradeMsg>();
		/// <summary>
		/// premiumUpgrades holds plain strings, while upgrades holds messages.
		/// </summary>
		[ProtoMember(9)] public List<string> premiumUpgrades { get; } = new List<string>();
		[ProtoMember(10)] public string premiumTranslationId = "";
		[ProtoMember(11)] public AssetBundleEntryMsg basicLargeIconAssetBundleEntry;
		[ProtoMember(12)] public AssetBundleEntryMsg basicSmallIconAssetBundleEntry;
		[ProtoMember(13)] public AssetBundleEntryMsg premiumLargeIconAssetBundleEntry;
		[ProtoMember(14)] public AssetBundleEntryMsg premiumSmallIconAssetBundleEntry;
		[ProtoMember(15)] public AssetBundleEntryMsg basicContestIconAssetBundleEntry;
		[ProtoMember(16)] public AssetBundleEntryMsg premiumContestIconAssetBundleEntry;
		/// <summary>
		/// profficiencyMultiplier is an int, so it cannot carry a fractional multiplier.
		/// </summary>
		[ProtoMember(17)] public int profficiencyMultiplier;
		[ProtoMember(18)] public AssetBundleEntryMsg gearPackIcon;
		[ProtoMember(19)] public PerksShuffleMsg perksShuffle;
		[ProtoMember(20)] public int minLevelToUnlockRods;
		/// <summary>
		/// areRodsLocked and minLevelToUnlockRods are separate fields; nothing here ties one to the
		/// other.
		/// </summary>
		[ProtoMember(21)] public bool areRodsLocked;
	}
}
