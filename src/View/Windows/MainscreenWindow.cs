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
	/// buffs, timed boosters, free reward, offer pack and ads. It tells its taps through its events.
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

		public void OnNoMessages() { }

		public void SetHowToPlayButtonEnabled(bool enabled) { }

		public void AnimateBoosterArrived(TimedBoosterModel booster) { }

		public void AnimateDuelBoosterProgressBar() { }

		/// <summary>
		/// Calls onFinished at once and on the caller's stack, so the caller's continuation runs
		/// before this returns; onFinished must not be null.
		/// </summary>
		public void AnimateRewardedAd(Action onFinished)
		{
			onFinished();
		}

		public void SetupQuestViewType(StoryQuestViewType viewType) { }

		public void SwitchStoryQuest() { }

		public void HideQuestPanel() { }

		public void SetLureHintVisible(bool visible) { }

		public void HideCardAlbumHint() { }

		public void SetupBuffs(List<BuffModel> buffs, EquipmentModel equipment) { }

		public void SetupGearIndicator(IEnumerable<ExtendedGearModel> extendedGears, ICollection<RodModel> rods) { }

		public void SetupExtendedGear(EquipmentModel equipment) { }

		public void SetupChallengeButton(ChallengeStatusModel status) { }

		public void NotifyChallengeButtonAnimationAllowed() { }

		public void SetupLure(LureModel lure) { }

		public void SetupStartFishingButton(bool enabled, string disabledTextId) { }

		public void SetupLureNotification(GameObjectModel newLureCount, GameObjectModel lureFusionCount) { }

		public void SetupShopNewItemsIndicator(NewItemsModel newItems) { }

		public void SetupFreeReward(FreeBoosterModel freeReward) { }

		public void SetupDuelBooster(DuelBoosterInfoModel duelBooster) { }

		public void SetupClanUnreadWallMessageIndicator(SimpleAmountNotification unreadWallMessages) { }

		public void HideClanButton() { }

		public void ShowDuelButtonHint() { }

		public void HideDuelButtonHint() { }

		public void ShowDuelLockedTooltip() { }

		public void SetupOfferPack(OfferPackModel offerPack) { }

		public void SetupNewBundle(bool newBundle) { }

		public void SetupTimedBoosters(TimedBoosterInfoModel timedBoosters) { }

		public void SetupTimedBoosterOpenRewardedAds(List<RewardedAdContentModel> ads) { }

		public void SetupTimedBoosterSpeedUpRewardedAds(RewardedAdContentModel ad) { }

		public void CloseInfoTooltip(TimedBoosterModel booster) { }

		public void SetupAd(bool visible, PackContentModel reward) { }

		public void UpdateFishery(FisheryModel fishery) { }

		public void SetupEvents(List<EventModel> events) { }

		public void ShowEventNotification() { }

		public void SetupShopButton(string animation, AssetBundleEntryMsg icon, LocalShopOffersModel offers) { }
	}
}
