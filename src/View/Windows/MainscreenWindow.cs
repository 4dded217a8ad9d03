using System;
using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Model;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Content.Setting;
using Assets.Code.Model.Events;
using Assets.Code.Model.Item;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The main screen: the lure and the start fishing button, the shop, clan, duel, challenges, events, quests,
	/// buffs, timed boosters, free reward, offer pack and ads. It keeps what it is given to show and tells its
	/// taps through its events.
	/// </summary>
	public class MainscreenWindow : Window
	{
		public OrderedDelegate eventButtonClicked = new OrderedDelegate();
		public OrderedDelegate<EventModel> eventClicked = new OrderedDelegate<EventModel>();

		public event Action howToPlayClicked;
		public event Action startFishingButtonClicked;
		public event Action shopButtonClicked;
		public event Action clanButtonClicked;
		public event Action lureIconClicked;
		public event Action freeRewardClicked;
		public event Action duelClicked;
		public event Action<BuffModel> buffBought;
		public event Action<BuffModel> buffEquipped;
		public event Action<BuffModel> buffUnequipped;
		public event Action<TimedBoosterModel> timedBoosterStartOpen;
		public event Action<TimedBoosterModel> timedBoosterInstantOpen;
		public event Action<TimedBoosterModel> timedBoosterInfoClicked;
		public event Action<TimedBoosterModel> timedBoosterClaimClicked;
		public event Action gearIconClicked;
		public event Action questButtonClicked;
		public event Action forceFinishQuest;
		public event Action showAchievements;
		public event Action showCollections;
		public event Action questPanelShown;
		public event Action questPanelHidden;
		public event Action showQuestRewards;
		public event Action duelBoosterClicked;
		public event Action<OfferPackModel> offerPackClicked;
		public event Action watchAdd;
		public event Action<TimedBoosterModel, RewardedAdContentModel> watchAdTimedBooster;
		public event Action challengesButtonClicked;

		public bool ReadyForTutor { get; set; }

		public bool HasMessages { get; private set; } = true;
		public bool HowToPlayButtonEnabled { get; private set; }
		public bool LureHintVisible { get; private set; }
		public bool CardAlbumHintVisible { get; private set; } = true;
		public bool ClanButtonVisible { get; private set; } = true;
		public bool DuelButtonHintVisible { get; private set; }
		public bool DuelLockedTooltipVisible { get; private set; }
		public bool QuestPanelVisible { get; private set; } = true;
		public bool EventNotificationVisible { get; private set; }
		public bool ChallengeButtonAnimationAllowed { get; private set; }
		public StoryQuestViewType QuestViewType { get; private set; }
		public List<BuffModel> Buffs { get; private set; }
		public EquipmentModel Equipment { get; private set; }
		public IEnumerable<ExtendedGearModel> ExtendedGears { get; private set; }
		public ICollection<RodModel> Rods { get; private set; }
		public ChallengeStatusModel ChallengeStatus { get; private set; }
		public LureModel Lure { get; private set; }
		public bool StartFishingEnabled { get; private set; }
		public string StartFishingDisabledTextId { get; private set; }
		public GameObjectModel NewLureCount { get; private set; }
		public GameObjectModel LureFusionCount { get; private set; }
		public NewItemsModel ShopNewItems { get; private set; }
		public FreeBoosterModel FreeReward { get; private set; }
		public DuelBoosterInfoModel DuelBooster { get; private set; }
		public SimpleAmountNotification ClanUnreadWallMessages { get; private set; }
		public OfferPackModel OfferPack { get; private set; }
		public bool NewBundle { get; private set; }
		public TimedBoosterInfoModel TimedBoosters { get; private set; }
		public List<RewardedAdContentModel> TimedBoosterOpenAds { get; private set; }
		public RewardedAdContentModel TimedBoosterSpeedUpAd { get; private set; }
		public bool AdVisible { get; private set; }
		public PackContentModel AdReward { get; private set; }
		public FisheryModel Fishery { get; private set; }
		public List<EventModel> Events { get; private set; }
		public string ShopButtonAnimation { get; private set; }
		public AssetBundleEntryMsg ShopButtonIcon { get; private set; }
		public LocalShopOffersModel ShopOffers { get; private set; }

		public void OnNoMessages()
		{
			HasMessages = false;
		}

		public void SetHowToPlayButtonEnabled(bool enabled)
		{
			HowToPlayButtonEnabled = enabled;
		}

		public void AnimateBoosterArrived(TimedBoosterModel booster) { }

		public void AnimateDuelBoosterProgressBar() { }

		public void AnimateRewardedAd(Action onFinished)
		{
			onFinished();
		}

		public void SetupQuestViewType(StoryQuestViewType viewType)
		{
			QuestViewType = viewType;
		}

		public void SwitchStoryQuest()
		{
			QuestPanelVisible = true;
		}

		public void HideQuestPanel()
		{
			QuestPanelVisible = false;
		}

		public void SetLureHintVisible(bool visible)
		{
			LureHintVisible = visible;
		}

		public void HideCardAlbumHint()
		{
			CardAlbumHintVisible = false;
		}

		public void SetupBuffs(List<BuffModel> buffs, EquipmentModel equipment)
		{
			Buffs = buffs;
			Equipment = equipment;
		}

		public void SetupGearIndicator(IEnumerable<ExtendedGearModel> extendedGears, ICollection<RodModel> rods)
		{
			ExtendedGears = extendedGears;
			Rods = rods;
		}

		public void SetupExtendedGear(EquipmentModel equipment)
		{
			Equipment = equipment;
		}

		public void SetupChallengeButton(ChallengeStatusModel status)
		{
			ChallengeStatus = status;
		}

		public void NotifyChallengeButtonAnimationAllowed()
		{
			ChallengeButtonAnimationAllowed = true;
		}

		public void SetupLure(LureModel lure)
		{
			Lure = lure;
		}

		public void SetupStartFishingButton(bool enabled, string disabledTextId)
		{
			StartFishingEnabled = enabled;
			StartFishingDisabledTextId = disabledTextId;
		}

		public void SetupLureNotification(GameObjectModel newLureCount, GameObjectModel lureFusionCount)
		{
			NewLureCount = newLureCount;
			LureFusionCount = lureFusionCount;
		}

		public void SetupShopNewItemsIndicator(NewItemsModel newItems)
		{
			ShopNewItems = newItems;
		}

		public void SetupFreeReward(FreeBoosterModel freeReward)
		{
			FreeReward = freeReward;
		}

		public void SetupDuelBooster(DuelBoosterInfoModel duelBooster)
		{
			DuelBooster = duelBooster;
		}

		public void SetupClanUnreadWallMessageIndicator(SimpleAmountNotification unreadWallMessages)
		{
			ClanUnreadWallMessages = unreadWallMessages;
		}

		public void HideClanButton()
		{
			ClanButtonVisible = false;
		}

		public void ShowDuelButtonHint()
		{
			DuelButtonHintVisible = true;
		}

		public void HideDuelButtonHint()
		{
			DuelButtonHintVisible = false;
		}

		public void ShowDuelLockedTooltip()
		{
			DuelLockedTooltipVisible = true;
		}

		public void SetupOfferPack(OfferPackModel offerPack)
		{
			OfferPack = offerPack;
		}

		public void SetupNewBundle(bool newBundle)
		{
			NewBundle = newBundle;
		}

		public void SetupTimedBoosters(TimedBoosterInfoModel timedBoosters)
		{
			TimedBoosters = timedBoosters;
		}

		public void SetupTimedBoosterOpenRewardedAds(List<RewardedAdContentModel> ads)
		{
			TimedBoosterOpenAds = ads;
		}

		public void SetupTimedBoosterSpeedUpRewardedAds(RewardedAdContentModel ad)
		{
			TimedBoosterSpeedUpAd = ad;
		}

		public void CloseInfoTooltip(TimedBoosterModel booster) { }

		public void SetupAd(bool visible, PackContentModel reward)
		{
			AdVisible = visible;
			AdReward = reward;
		}

		public void UpdateFishery(FisheryModel fishery)
		{
			Fishery = fishery;
		}

		public void SetupEvents(List<EventModel> events)
		{
			Events = events;
		}

		public void ShowEventNotification()
		{
			EventNotificationVisible = true;
		}

		public void SetupShopButton(string animation, AssetBundleEntryMsg icon, LocalShopOffersModel offers)
		{
			ShopButtonAnimation = animation;
			ShopButtonIcon = icon;
			ShopOffers = offers;
		}
	}
}
