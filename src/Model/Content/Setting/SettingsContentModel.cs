/*
 * Holds game-wide tuning values read once from a settings message: fishing and minigame
 * parameters, music levels, timeouts, ad and clan switches, texts and icons. The constructor
 * copies most fields as they are and wraps nested messages in their own content models. Minigame
 * difficulty, button reel speed and reel panel type come from per-platform lists, using the entry
 * whose platform matches PlatformHelper.Current. StoryQuestView and HowToPlay are not set here;
 * they keep their enum default until Update reads A/B options from the content model.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using UnityEngine;
using System;

namespace Assets.Code.Model.Content.Setting
{
	public class SettingsContentModel
	{
		private List<string> congratulationTexts;

		public SettingsContentModel(SettingsMsg message)
		{
			// Some properties take their values from message fields with different names, for
			// example WaitForActionMaxTime from waitMaxTime, AddedFishWeight from fishWeightAdded
			// and InstagramUrl from telegraLink.
			WaitForActionMaxTime = message.waitMaxTime;
			TimeToCatch = new MinMaxModel(message.timeToCatch);
			ReelTensionImpact = message.reelTensionImpact;
			// First throws InvalidOperationException if the list has no entry for the current
			// platform. The button reel speed and reel panel lookups below behave the same way.
			MinigameDifficulty = message
				.minigameDifficulties
				.First(r => PlatformHelper.Convert(r.platform) == PlatformHelper.Current).difficulty;
			MaxFightingFishSpeedChange = message.maxFightingChange;
			MaxFightingFishSpeed = message.maxFightingSpeed;
			MaxPullInFishSpeedChange = message.maxPullInChange;
			MaxPullInFishSpeed = message.maxPullInSpeed;
			PullInLineTension = message.pullInLineTension;
			PullInLineTensionChange = message.pullInLineChange;
			PullInReelTension = message.pullInReelTension;
			PullInReelTensionChange = message.pullInReelChange;
			FishBiteLineTensionChange = message.fishBiteLineTensionChange;
			FishBiteLineTension = message.fishBiteLineTension;
			VelocityAgressionModifier = message.velocityAgressionModifier;
			RestartFishingPrice = new Price.PriceContentModel(message.restartFishingPrice);
			MinigameInertia = message.minigameInertia;
			MinigameDamage = message.minigameDamage;
			BaseFishWeightPeak = message.basePeak;
			MinigameCombo = new MinigameComboContentModel(message.minigameCombo);
			MusicLevelWindows = message.musicLevelWindows;
			MusicLevelFishery = message.musicLevelFishery;
			MusicLevelFishing = message.musicLevelFishing;
			MusicFadeTime = message.musicFadeTime;
			// nameLength is a min/max message, and each bound is narrowed to int with an explicit
			// cast.
			MinPlayerNameLength = (int) message.nameLength.min;
			MaxPlayerNameLength= (int) message.nameLength.max;
			AppInactivityTimeoutSeconds = message.appInactivityTimeoutSeconds;
			MinigameWarningWidth = message.minigameWarningWidth;
			ChampionshipAlmostFinishedTimeoutSeconds = message.championshipAlmostFinishedTimeoutSeconds;
			MinFishWeight = message.minFishWeight;
			AddedFishWeight = message.fishWeightAdded;
			LoginRefuseWindowCount = message.loginRefuseWindowCount;
			DefaultPlayerName = message.defaultPlayerName;
			DuelBoosterMaxStack = message.duelBoosterMaxStack;
			DuelBoosterRequiredAnchors = message.duelBoosterRequiredAnchors;
			TimedBoosterNotificationTime = message.timedBoosterNotificationTime;
			TimeToTickBeforeDuelEnd = message.timeToTickBeforeDuelEnd;
			FishSpeedInAlbum = message.fishSpeedInAlbum;
			MusicLevelFishingDuel = message.musicLevelFishingDuel;
			TutorialFishingCount = message.tutorialFishingCount;

			QualityAdapt = new QualityAdaptContentModel(message.qualityAdapt);

			// RewardedAdsIdGroup is built from the whole message rather than from one field.
			RewardedAdsId = new RewardedAdsIdGroup(message);

			AllFisheriesIcons = AssetBundleEntryModel.Create(message.allFisheryIcon);
			AllFisheriesTitleId = message.allFisheryText;

			EventLureIcon = AssetBundleEntryModel.Create(message.eventLureFisheryIcon);
			EventLureTitleId = message.eventLureFisheryText;

			DuelBoosterId = message.duelBoosterReward;

			CardAlbumTooltipMaxLevel = message.cardAlbumTooltipMaxLevel;

			FacebookGroupLink = message.fbGroupLink;

			RewardedAdsEnabled = message.rewardedAdsEnabled;
			ReportAdPlacementCheck = message.reportAdPlacemenetCheck;

			ClansEnabled = message.clansEnabled;

			// The texts are copied into a private list, so RandomCongratulationText draws from the
			// texts present at construction.
			congratulationTexts = new List<string>(message.minigameCongratulationTexts);

			ButtonReelTypeSpeed = message
				.buttonReelTypeSpeeds
				.First(r=>PlatformHelper.Convert(r.platform) == PlatformHelper.Current).speed;

			MobileReelTypeSpeed = message.mobileReelTypeSpeed;

			// The challenge timeout and request intervals are stored as given; nothing here
			// converts their units.
			ChallengeLiveTimeoutSeconds = message.challengeLiveTimeoutSeconds;
			ChallengeLiveRequestInterval = message.challengeLiveRequestInterval;
			ChallengeNormalRequestInterval = message.challengeNormalRequestInterval;
			InstagramUrl = message.telegraLink;
			ChallengeMinPositionToGetNotification = message.challengeMinPositionToGetNotification;

			MinTimeToTakeDamage = message.minigameMinTimeToTakeDamage;
			MaxTimeToTakeDamage = message.minigameMaxTimeToTakeDamage;

			FishCaughtCountToLog = message.fishCaughtCountToLog;

			// Picks this platform's reel entry and converts its proto enum value to
			// ReelTensionPanelType.
			ReelTensionPanel = ProtoEnumUtils.Convert(message.reelTypes.First(r => PlatformHelper.Convert(r.platform) == PlatformHelper.Current)
				.reel);

			OutcomeFishingDetailsEnabled = message.outcomeFishingDetailsEnabled;

			MinRam = message.minRam;
		}

		public MinMaxModel TimeToCatch { get; }
		public float WaitForActionMaxTime { get; }
		public float ReelTensionImpact { get; }
		public float MinigameDifficulty { get; }
		public float MaxFightingFishSpeedChange { get; }
		public float MaxFightingFishSpeed { get; }
		public float MaxPullInFishSpeedChange { get; }
		public float MaxPullInFishSpeed { get; }
		public float PullInLineTension { get; }
		public float PullInLineTensionChange { get; }
		public float PullInReelTension { get; }
		public float PullInReelTensionChange { get; }
		public float FishBiteLineTensionChange { get; }
		public float FishBiteLineTension { get; }
		public float VelocityAgressionModifier { get; }
		public Price.PriceContentModel RestartFishingPrice { get; }
		public float MinigameInertia { get; }
		public float MinigameDamage { get; }
		public float BaseFishWeightPeak { get; }
		public float MusicLevelWindows { get; }
		public float MusicLevelFishery { get; }
		public float MusicLevelFishing { get; }
		public float MusicLevelFishingDuel { get; }
		public float MusicFadeTime { get; }
		public int MinPlayerNameLength { get; }
		public int MaxPlayerNameLength { get; }
		public MinigameComboContentModel MinigameCombo { get; }
		public int AppInactivityTimeoutSeconds { get; }
		public float MinigameWarningWidth { get; }
		public int ChampionshipAlmostFinishedTimeoutSeconds { get; }
		public float MinFishWeight { get; }
		public float AddedFishWeight { get; }
		public int LoginRefuseWindowCount { get; }
		public string DefaultPlayerName { get; }
		public int DuelBoosterMaxStack { get; }
		public string DuelBoosterId { get; }
		public int DuelBoosterRequiredAnchors { get; }
		public int TimedBoosterNotificationTime { get; }
		public int TimeToTickBeforeDuelEnd { get; }
		public float FishSpeedInAlbum { get; }
		public int TutorialFishingCount { get; }

		public ReelTensionPanelType ReelTensionPanel { get;  }
		/// <summary>
		/// Set only by Update, so a read before Update returns the enum's default value.
		/// </summary>
		public StoryQuestViewType StoryQuestView { get; private set; }
		public QualityAdaptContentModel QualityAdapt { get; }
		public HowToPlayType HowToPlay { get; private set; }
		public RewardedAdsIdGroup RewardedAdsId { get; }
		public AssetBundleEntryModel AllFisheriesIcons { get; }
		public string AllFisheriesTitleId { get; }
		public AssetBundleEntryModel EventLureIcon { get; }
		public string EventLureTitleId { get; }
		public int CardAlbumTooltipMaxLevel { get; }
		public string FacebookGroupLink { get; }
		public bool RewardedAdsEnabled { get; }
		public bool ReportAdPlacementCheck { get; }
		public bool ClansEnabled { get; }

		/// <summary>
		/// Returns the private list itself, not a copy, so changes made through it also affect
		/// RandomCongratulationText.
		/// </summary>
		public ICollection<string> CongratulationTexts => congratulationTexts;

		public float ButtonReelTypeSpeed { get; }
		public string InstagramUrl { get; }
		public float MobileReelTypeSpeed { get; }
		public float MinTimeToTakeDamage { get; }
		public float MaxTimeToTakeDamage { get; }
		public int ChallengeLiveTimeoutSeconds { get; }
		public int ChallengeLiveRequestInterval { get; }
		public int ChallengeNormalRequestInterval { get; }
		public int ChallengeMinPositionToGetNotification { get; }
		public int FishCaughtCountToLog { get; }
		public bool OutcomeFishingDetailsEnabled { get; }

		public int MinRam { get; private set; }

		public string RandomCongratulationText()
		{
			// UnityEngine.Random.Range with int arguments excludes the maximum, so the index runs
			// from 0 to Count - 1. An empty list makes index 0 out of range.
			return congratulationTexts[UnityEngine.Random.Range(0, congratulationTexts.Count)];
		}

		/// <summary>
		/// Can be called again to re-read both A/B options. Each missing or unknown value maps to
		/// the fallback chosen in the switches below.
		/// </summary>
		public void Update(ContentModel content)
		{
			StoryQuestView = GetStoryQuestType(content.GetAbOption("quest_view"));
			HowToPlay = GetHowToPlayType(content.GetAbOption("how_to_play_type"));
		}

		private StoryQuestViewType GetStoryQuestType(string value)
		{
			// "window", null and any unrecognised value all give Window, so a missing option still
			// shows the window view.
			switch (value)
			{
				case "mainscreen":
					return StoryQuestViewType.Mainscreen;
				case "without":
					return StoryQuestViewType.None;
				case "window":
				default:
					return StoryQuestViewType.Window;
			}
		}

		private HowToPlayType GetHowToPlayType(string value)
		{
			// Null and unrecognised values fall back to SmallHand, the same result as
			// "small_hand".
			switch (value)
			{
				case "small_hand":
					return HowToPlayType.SmallHand;
				case "big_hand":
					return HowToPlayType.BigHand;
				case "none":
					return HowToPlayType.None;
				default:
					return HowToPlayType.SmallHand;
			}
		}
	}
}
