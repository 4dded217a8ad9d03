using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// Tags 1 to 68 are all taken, so a new setting needs tag 69 or higher. Existing tags must keep
	/// their numbers and types for stored content to keep reading.
	/// </summary>
	[ProtoContract]
	public class SettingsMsg
	{
		[ProtoMember(1)] public float waitMaxTime;
		/// <summary>
		/// Sub-message fields such as timeToCatch, minigameCombo and qualityAdapt stay null when
		/// absent, while scalar fields read 0, false or empty.
		/// </summary>
		[ProtoMember(2)] public MinMaxMsg timeToCatch;
		[ProtoMember(3)] public float reelTensionImpact;
		/// <summary>
		/// Per-platform lists are never null, but they may be empty or hold several entries for the
		/// same platform.
		/// </summary>
		[ProtoMember(4)] public List<MinigameDifficultyMsg> minigameDifficulties { get; } = new List<MinigameDifficultyMsg>();
		[ProtoMember(5)] public float maxFightingChange;
		[ProtoMember(6)] public float maxFightingSpeed;
		[ProtoMember(7)] public float maxPullInChange;
		[ProtoMember(8)] public float maxPullInSpeed;
		[ProtoMember(9)] public float pullInLineTension;
		[ProtoMember(10)] public float pullInLineChange;
		[ProtoMember(11)] public float pullInReelTension;
		[ProtoMember(12)] public float pullInReelChange;
		[ProtoMember(13)] public float fishBiteLineTensionChange;
		[ProtoMember(14)] public float fishBiteLineTension;
		[ProtoMember(15)] public float velocityAgressionModifier;
		[ProtoMember(16)] public PriceModelMsg restartFishingPrice;
		[ProtoMember(17)] public float minigameInertia;
		[ProtoMember(18)] public float minigameDamage;
		[ProtoMember(19)] public float basePeak;
		[ProtoMember(20)] public MinigameComboMsg minigameCombo;
		[ProtoMember(21)] public float musicLevelWindows;
		[ProtoMember(22)] public float musicLevelFishery;
		[ProtoMember(23)] public float musicLevelFishing;
		[ProtoMember(24)] public float musicFadeTime;
		[ProtoMember(25)] public MinMaxMsg nameLength;
		[ProtoMember(26)] public int appInactivityTimeoutSeconds;
		[ProtoMember(27)] public float minigameWarningWidth;
		[ProtoMember(28)] public int championshipAlmostFinishedTimeoutSeconds;
		[ProtoMember(29)] public float minFishWeight;
		[ProtoMember(30)] public float fishWeightAdded;
		[ProtoMember(31)] public int loginRefuseWindowCount;
		[ProtoMember(32)] public string defaultPlayerName = "";
		[ProtoMember(33)] public int duelBoosterMaxStack;
		[ProtoMember(34)] public int duelBoosterRequiredAnchors;
		[ProtoMember(35)] public int timedBoosterNotificationTime;
		[ProtoMember(36)] public int timeToTickBeforeDuelEnd;
		[ProtoMember(37)] public float fishSpeedInAlbum;
		[ProtoMember(38)] public float musicLevelFishingDuel;
		[ProtoMember(39)] public int tutorialFishingCount;
		[ProtoMember(40)] public QualityAdaptMsg qualityAdapt;
		[ProtoMember(41)] public AssetBundleEntryMsg allFisheryIcon;
		[ProtoMember(42)] public string allFisheryText = "";
		[ProtoMember(43)] public AssetBundleEntryMsg eventLureFisheryIcon;
		[ProtoMember(44)] public string eventLureFisheryText = "";
		[ProtoMember(45)] public string duelBoosterReward = "";
		[ProtoMember(46)] public int cardAlbumTooltipMaxLevel;
		[ProtoMember(47)] public string fbGroupLink = "";
		/// <summary>
		/// Boolean fields read false when absent from the payload.
		/// </summary>
		[ProtoMember(48)] public bool rewardedAdsEnabled;
		[ProtoMember(49)] public bool reportAdPlacemenetCheck;
		[ProtoMember(50)] public bool clansEnabled;
		/// <summary>
		/// Getter-only lists are appended to during deserialization, so merging two payloads
		/// concatenates them.
		/// </summary>
		[ProtoMember(51)] public List<string> minigameCongratulationTexts { get; } = new List<string>();
		[ProtoMember(52)] public List<ReelTypeSpeedMsg> buttonReelTypeSpeeds { get; } = new List<ReelTypeSpeedMsg>();
		/// <summary>
		/// A single float, unlike buttonReelTypeSpeeds, which is kept per platform.
		/// </summary>
		[ProtoMember(53)] public float mobileReelTypeSpeed;
		[ProtoMember(54)] public int challengeLiveTimeoutSeconds;
		[ProtoMember(55)] public int challengeLiveRequestInterval;
		[ProtoMember(56)] public int challengeNormalRequestInterval;
		[ProtoMember(57)] public string telegraLink = "";
		[ProtoMember(58)] public int challengeMinPositionToGetNotification;
		[ProtoMember(59)] public float minigameMinTimeToTakeDamage;
		[ProtoMember(60)] public float minigameMaxTimeToTakeDamage;
		[ProtoMember(61)] public int fishCaughtCountToLog;
		[ProtoMember(62)] public List<ReelTypeMsg> reelTypes { get; } = new List<ReelTypeMsg>();
		[ProtoMember(63)] public bool outcomeFishingDetailsEnabled;
		[ProtoMember(64)] public int minRam;
		[ProtoMember(65)] public string rateUsReward = "";
		[ProtoMember(66)] public string rewardedAdsShopPackAdId = "";
		[ProtoMember(67)] public string rewardedAdsMainscreenAdId = "";
		[ProtoMember(68)] public string rewardedAdsTimedBoosterSpeedUpAdId = "";
	}
}
