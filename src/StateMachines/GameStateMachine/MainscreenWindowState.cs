/*
 * Runs the main screen window inside the game state machine. Each time the state resumes, it
 * subscribes handlers to window buttons and manager events and refreshes the widgets: events,
 * challenges, offers, ads, buffs, gear and lure. On pause it removes those subscriptions. Most
 * handlers leave for another state in one of three ways: directly through ChangeState, through
 * CheckForMessagesAndChangeState, which routes via ChangeStateAndCheckForMessages, or by stacking
 * a state with AddState. CheckForMessages shows queued messages, the best offer pack and a pending
 * story quest reward, in that priority. The ignoreMessage flag and a check that this state is
 * current keep those popups from opening over other flows.
 */
using System;
using System.Collections.Generic;
using Assets.Code.Enums;
using Assets.Code.Managers;
using Assets.Code.Managers.Analytics;
using Assets.Code.Managers.DuelsManager;
using Assets.Code.Managers.GameTime;
using Assets.Code.Managers.RewardManager;
using Assets.Code.Managers.Tutorial;
using Assets.Code.Managers.Windows;
using Assets.Code.Model;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Content.Setting;
using Assets.Code.Model.Events;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Proto.Content;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.Utils;
using Assets.Code.Utils.Logging;
using Assets.Code.View.Windows;
using UnityEngine;

namespace Assets.Code.StateMachines.GameStateMachine
{
	public class MainscreenWindowState : WindowState<MainscreenWindowState, MainscreenWindow>
	{
		/// <summary>
		/// Copied to the window's ReadyForTutor on resume and cleared on pause.
		/// </summary>
		private bool readyForTutor;

		/// <summary>
		/// While set, CheckForMessages and ShowQuestReward do nothing. The clan button and a
		/// pending duel reconnect set it, and only the next resume clears it.
		/// </summary>
		private bool ignoreMessage;

		/// <summary>
		/// Blocks a second start from the button and the Space key in the same visit. It is reset
		/// on every resume.
		/// </summary>
		private bool fishingStarted;

		/// <summary>
		/// True only once CheckForMessages has found nothing to show. SetupChallengeButton ignores
		/// status results while it is false.
		/// </summary>
		private bool isDuringMenu;

		/// <summary>
		/// Holds the booster between the instant-open request and DoOpenTimedBoosterInstant, which
		/// runs later from the resource check or from a watched ad.
		/// </summary>
		private TimedBoosterModel boosterToInstantOpen;

		/// <summary>
		/// Story quest reward waiting to be shown. It is cleared as soon as StoryQuestRewardState
		/// is added.
		/// </summary>
		private ClaimableRewardModel storyQuestReward;

		/// <summary>
		/// Second gate for the reward. ShowQuestReward needs both this flag and storyQuestReward,
		/// and it consumes both.
		/// </summary>
		private bool readyToShowReward;

		/// <summary>
		/// Marks the menu as idle and lets the window run its idle behaviour.
		/// </summary>
		private void OnNoMessages()
		{
			isDuringMenu = true;
			base.window.OnNoMessages();
		}

		/// <summary>
		/// These three subscriptions go through the dispatcher instead of the += and -= pairs in
		/// resume and pause.
		/// </summary>
		protected override void CreateDispatcher()
		{
			base.CreateDispatcher();
			base.Dispatcher.RegisterEvent(base.window.eventButtonClicked, OnEventButtonClicked);
			base.Dispatcher.RegisterEvent(base.window.eventClicked, OnEventClicked);
			base.Dispatcher.RegisterEvent(base.Game.EventManager.eventListChanged, SetupEvents);
		}

		protected override void OnResumeState()
		{
			// isDuringMenu starts false and only CheckForMessages at the end can raise it. If the
			// challenge status callback below arrives before then, it is ignored, and
			// statusReceived still updates the button.
			base.OnResumeState();
			isDuringMenu = false;
			ignoreMessage = false;
			base.Game.MessagesManager.newMessage += CheckForMessages;
			base.window.howToPlayClicked += OnHowToPlayClicked;
			base.window.SetHowToPlayButtonEnabled(base.Game.PlayerManager.Player.Profile.IsInTutorialFishing);
			SetupEvents();
			base.window.startFishingButtonClicked += OnStartFishingButtonClicked;
			base.window.shopButtonClicked += OnShopButtonClicked;
			base.window.clanButtonClicked += OnClanButtonClicked;
			base.window.lureIconClicked += OnLureButtonClicked;
			base.window.freeRewardClicked += OnFreeRewardClicked;
			base.window.duelClicked += OnDuelClicked;
			base.Game.FisheryManager.currentFisheryChangedEvent += OnCurrentFisheryChanged;
			base.Game.PlayerManager.Player.update += OnPlayerUpdate;
			// Called right after subscribing, so the window shows the current fishery without
			// waiting for a change.
			OnCurrentFisheryChanged();
			OnPlayerUpdate();
			base.window.buffBought += OnBuffBought;
			base.window.buffEquipped += OnBuffEquipped;
			base.window.buffUnequipped += OnBuffUnequipped;
			base.window.timedBoosterStartOpen += OnTimedBoosterStartOpen;
			base.window.timedBoosterInstantOpen += OnTimedBoosterInstantOpen;
			base.window.timedBoosterInfoClicked += OnTimedBoosterInfoClicked;
			base.window.timedBoosterClaimClicked += OnTimedBoosterClaimClicked;
			base.window.gearIconClicked += OnExtendedGearIconClicked;
			base.window.questButtonClicked += OnQuestButtonClicked;
			if (!Config.ProductionEnvironment)
			{
				base.window.forceFinishQuest += OnForceQuestFinish;
			}
			base.window.showAchievements += OnShowAchievements;
			base.window.showCollections += OnShowCollection;
			base.window.questPanelShown += OnQuestShown;
			base.window.questPanelHidden += OnQuestHidden;
			base.window.showQuestRewards += ReadyToShowRewards;
			base.Game.DuelsManager.matchStarted += OnMatchStarted;
			base.Game.DuelsManager.tutorialEnterToDuel += OnEnterToTutorialDuel;
			base.window.duelBoosterClicked += OnDuelBoosterClicked;
			base.window.offerPackClicked += OnOfferPackClicked;
			base.window.watchAdd += WatchAd;
			base.window.watchAdTimedBooster += WatchTimedBoosterAd;
			base.window.challengesButtonClicked += OnChallengesButtonClicked;
			base.Game.ChallengesManager.statusReceived += OnChallengeStatusReceived;
			base.Game.ChallengesManager.SendStatusRequestTask();
			base.Game.ChallengesManager.GetCurrentStatus(SetupChallengeButton, checkAutoLogin: false);
			// Find returns only the first booster still waiting for its arrival animation, so at
			// most one animates per resume.
			TimedBoosterModel timedBoosterModel = base.Game.PlayerManager.Player.TimedBoosters.Boosters.Find((TimedBoosterModel b) => b.WaitingForReceiveAnimation);
			if (timedBoosterModel != null)
			{
				base.window.AnimateBoosterArrived(timedBoosterModel);
			}
			base.window.ReadyForTutor = readyForTutor;
			base.window.AnimateDuelBoosterProgressBar();
			SetupOfferPack();
			// CheckChangeStatus runs once per resume, after a 0.01 s delay.
			base.Game.TimerManager.AddTask(CheckChangeStatus, 0.01f, useUnscaledDeltaTime: false);
			base.Game.OfferPackManager.offersChanged += SetupOfferPack;
			RefreshAdButton();
			SetupTimedBoosterRewardedAds();
			base.window.SetupQuestViewType(StoryQuestViewType.Mainscreen);
			// In the main screen quest view, the panel counts as already shown, so a completed
			// story quest is claimed immediately.
			if (Content.Settings.StoryQuestView == StoryQuestViewType.Mainscreen)
			{
				OnQuestShown();
			}
			// The lure hint needs three conditions: level at or below the album tooltip limit, at
			// least one lure fusion available, and no tutorial in progress.
			base.window.SetLureHintVisible(base.Game.PlayerManager.Player.Profile.Level <= Content.Settings.CardAlbumTooltipMaxLevel && base.Game.PlayerManager.Player.Backpack.LureFusionCountModel.Amount > 0 && !base.Game.TutorialManager.IsInTutorial);
			// Runs before CheckForMessages so that a pending reconnect sets ignoreMessage first
			// and suppresses messages and popups.
			ProcessDuelReconnect();
			CheckForMessages();
			SetupShopButton();
			base.Game.KeyboardManager.onClicked(KeyCode.Space).Add(OnStartFishingButtonClicked);
			fishingStarted = false;
			base.window.SetupBuffs(base.Game.BuffManager.GetAvailableBuffs(), base.Game.PlayerManager.Player.Equipment);
			base.window.SetupGearIndicator(base.Game.PlayerManager.Player.Backpack.ExtendedGears, base.Game.PlayerManager.Player.Backpack.Rods);
			SetupLure();
			Sound.AmbientVolumeChange(1f);
			// Unity reports systemMemorySize in megabytes. On devices at or below MinRam, unused
			// assets are unloaded on each resume.
			if (SystemInfo.systemMemorySize <= Content.Settings.MinRam)
			{
				Log.Info(this, TAG, "unload unused assets");
				Resources.UnloadUnusedAssets();
			}
		}

		private void OnChallengeStatusReceived(ChallengeStatusModel status)
		{
			base.window.SetupChallengeButton(status);
		}

		private void OnChallengesButtonClicked()
		{
			ChangeState<ChallengeWindowState>();
		}

		/// <summary>
		/// Applies the status only while the menu is idle, and then lets the button animate.
		/// </summary>
		private void SetupChallengeButton(ChallengeStatusModel model)
		{
			if (isDuringMenu)
			{
				base.window.SetupChallengeButton(model);
				base.window.NotifyChallengeButtonAnimationAllowed();
			}
		}

		protected override void OnPauseState()
		{
			// Undoes the OnResumeState subscriptions so a paused state receives no window, manager
			// or keyboard callbacks.
			base.OnPauseState();
			isDuringMenu = false;
			base.Game.MessagesManager.newMessage -= CheckForMessages;
			base.window.howToPlayClicked -= OnHowToPlayClicked;
			base.window.startFishingButtonClicked -= OnStartFishingButtonClicked;
			base.window.shopButtonClicked -= OnShopButtonClicked;
			base.window.clanButtonClicked -= OnClanButtonClicked;
			base.window.lureIconClicked -= OnLureButtonClicked;
			base.window.freeRewardClicked -= OnFreeRewardClicked;
			base.Game.FisheryManager.currentFisheryChangedEvent -= OnCurrentFisheryChanged;
			base.Game.PlayerManager.Player.update -= OnPlayerUpdate;
			base.window.duelClicked -= OnDuelClicked;
			base.window.buffBought -= OnBuffBought;
			base.window.buffEquipped -= OnBuffEquipped;
			base.window.buffUnequipped -= OnBuffUnequipped;
			base.window.timedBoosterStartOpen -= OnTimedBoosterStartOpen;
			base.window.timedBoosterInstantOpen -= OnTimedBoosterInstantOpen;
			base.window.timedBoosterInfoClicked -= OnTimedBoosterInfoClicked;
			base.window.timedBoosterClaimClicked -= OnTimedBoosterClaimClicked;
			base.window.questButtonClicked -= OnQuestButtonClicked;
			base.Game.DuelsManager.matchStarted -= OnMatchStarted;
			base.Game.DuelsManager.tutorialEnterToDuel -= OnEnterToTutorialDuel;
			base.window.duelBoosterClicked -= OnDuelBoosterClicked;
			base.window.gearIconClicked -= OnExtendedGearIconClicked;
			readyForTutor = false;
			base.window.ReadyForTutor = false;
			base.window.showAchievements -= OnShowAchievements;
			base.window.showCollections -= OnShowCollection;
			base.window.questPanelShown -= OnQuestShown;
			base.window.questPanelHidden -= OnQuestHidden;
			base.window.showQuestRewards -= ReadyToShowRewards;
			base.window.offerPackClicked -= OnOfferPackClicked;
			base.Game.OfferPackManager.offersChanged -= SetupOfferPack;
			base.window.watchAdd -= WatchAd;
			base.window.watchAdTimedBooster -= WatchTimedBoosterAd;
			base.window.challengesButtonClicked -= OnChallengesButtonClicked;
			base.Game.ChallengesManager.statusReceived -= OnChallengeStatusReceived;
			// Pauses challenge status handling until the next resume sends a new status request.
			base.Game.ChallengesManager.Pause();
			if (!Config.ProductionEnvironment)
			{
				base.window.forceFinishQuest -= OnForceQuestFinish;
			}
			base.Game.KeyboardManager.onClicked(KeyCode.Space).Remove(OnStartFishingButtonClicked);
			Sound.AmbientVolumeChange(0f);
		}

		/// <summary>
		/// True during any tutorial except the one with this id.
		/// </summary>
		private bool ShouldHideQuestInTutorial()
		{
			return base.Game.TutorialManager.IsInTutorial && base.Game.TutorialManager.Tutorial.Id != "tutorial_113_B";
		}

		private void SetupLure()
		{
			// The start button follows the equipped lure's usability limit and shows the reason
			// text id when the lure is unusable.
			base.window.SetupLure(base.Game.PlayerManager.Player.Equipment.LureModel);
			base.window.SetupStartFishingButton(base.Game.PlayerManager.Player.Equipment.LureModel.Limit.Usable, base.Game.PlayerManager.Player.Equipment.LureModel.Limit.UsabilityDisableReasonTextId);
		}

		protected override void OnStartState()
		{
			base.OnStartState();
			base.Game.AnalyticsManager.LogStartingEvent(StartingEvent.MainscreenLoaded);
			// TimeSinceCreation is in seconds and is sent as whole milliseconds. For example, 2.5
			// s is sent as 2500.
			base.Game.ConnectionManager.SendData(new ReportLoadingTimeRequest
			{
				timeInMsc = (int)(base.Game.TimeSinceCreation * 1000f)
			});
			base.window.SetupLureNotification(base.Game.PlayerManager.Player.Backpack.NewLureCountModel, base.Game.PlayerManager.Player.Backpack.LureFusionCountModel);
			base.window.SetupShopNewItemsIndicator(base.Game.ShopManager.NewItemsModel);
			base.window.SetupFreeReward(base.Game.FreeRewardManager.FreeBooster);
			base.window.SetupDuelBooster(base.Game.DuelBoosterManager.DuelBoosterInfoModel);
			SetupOfferPack();
			base.Game.SplashScreenManager.RemoveSplashScreen();
			base.window.gameObject.SetActive(value: false);
			// With clans disabled, the button is hidden and no unread counter is bound.
			if (Content.Settings.ClansEnabled)
			{
				base.window.SetupClanUnreadWallMessageIndicator(base.Game.ClanManager.UnreadWallMessageCounter);
			}
			else
			{
				base.window.HideClanButton();
			}
			RefreshAdButton();
			// The duel hint appears only for low-level players outside the tutorial.
			if (base.Game.PlayerManager.Player.Profile.Level <= Content.DuelSettings.MaxLevelToShowDuelButtonHint && !base.Game.TutorialManager.IsInTutorial)
			{
				base.window.ShowDuelButtonHint();
			}
			base.Game.WindowManager.OnMainscreenLoaded();
			Sound.AmbientVolumeChange(1f);
		}

		protected override void OnWindowDestroyed()
		{
			base.OnWindowDestroyed();
			// offersChanged is also removed on pause. Removing a handler that is not subscribed
			// does nothing in C#, so this repeat is harmless.
			base.Game.OfferPackManager.offersChanged -= SetupOfferPack;
			Sound.AmbientVolumeChange(0f);
		}

		private void SetupOfferPack()
		{
			// During a tutorial the window receives null, so no offer pack is shown.
			base.window.SetupOfferPack(base.Game.TutorialManager.IsInTutorial ? null : base.Game.OfferPackManager.BestOfferPack);
		}

		private void SetupNewBundle()
		{
			// Passes the shop's new-bundle flag to the window.
			base.window.SetupNewBundle(base.Game.OfferPackManager.HasNewBundle);
		}

		private void OnForceQuestFinish()
		{
			// Subscribed only outside production. The forced finish sends its reward through the
			// same handler as a normal claim.
			base.Game.QuestManager.ForceFinishStoryQuest(OnQuestStoryRewardHandled);
		}

		protected override void SetupWindowImplementation()
		{
			base.SetupWindowImplementation();
			// Runs during window setup, separately from the per-resume refresh.
			base.window.SetupExtendedGear(base.Game.PlayerManager.Player.Equipment);
			SetupTimedBoosters();
		}

		private void SetupTimedBoosters()
		{
			base.window.SetupTimedBoosters(base.Game.PlayerManager.Player.TimedBoosters);
		}

		private void SetupTimedBoosterRewardedAds()
		{
			// ConvertAll builds one rewarded ad entry per booster, in the same order as the
			// booster list.
			base.window.SetupTimedBoosterOpenRewardedAds(base.Game.PlayerManager.Player.TimedBoosters.Boosters.ConvertAll((TimedBoosterModel b) => Content.GetRewardedAdForTimedBooster(b.Id)));
			base.window.SetupTimedBoosterSpeedUpRewardedAds(base.Game.RewardedAdsManager.TimedBoosterSpeedUpAd);
		}

		/// <summary>
		/// Priority order: queued messages first, then the best offer pack once, tracked by
		/// OfferPackShown, then a pending story quest reward. If none apply and the current story
		/// quest is missing or unfinished, the menu becomes idle. A completed but unclaimed quest
		/// leaves isDuringMenu false.
		/// </summary>
		private void CheckForMessages()
		{
			if (ignoreMessage)
			{
				return;
			}
			if (Game.GameStateMachine.CurrentState != this)
			{
				return;
			}
			if (base.Game.MessagesManager.HasMessage())
			{
				// Hides the quest panel before the messages open.
				if (base.window != null)
				{
					base.window.HideQuestPanel();
				}
				base.Game.MessagesManager.ShowMessages();
			}
			else if (base.Game.OfferPackManager.BestOfferPack != null && !base.Game.OfferPackManager.OfferPackShown)
			{
				base.Game.OfferPackManager.OfferPackShown = true;
				ChangeState<OfferPackPopupState>().Setup(base.Game.OfferPackManager.BestOfferPack);
			}
			else if (storyQuestReward != null)
			{
				ShowQuestReward();
			}
			else if (base.Game.FisheryManager.CurrentFisheryModel.CurrentStoryQuest == null || !base.Game.FisheryManager.CurrentFisheryModel.CurrentStoryQuest.IsCompleted)
			{
				OnNoMessages();
			}
		}

		private void WatchAd()
		{
			base.Game.RewardedAdsManager.ShowAd(base.Game.RewardedAdsManager.MainscreenAd.Id, OnAdFinished);
		}

		private void WatchTimedBoosterAd(TimedBoosterModel model, RewardedAdContentModel ad)
		{
			// The booster is handled only when the ad was watched to the end.
			base.Game.RewardedAdsManager.ShowAd(ad.Id, (bool watched) =>
			{
				if (watched)
				{
					HandleWatchedAd(model, ad);
				}
			});
		}

		/// <summary>
		/// Only OpenTimedBooster ads open a booster. The price passed is null because the ad
		/// replaces payment.
		/// </summary>
		private void HandleWatchedAd(TimedBoosterModel model, RewardedAdContentModel ad)
		{
			RewardedAdType type = ad.Type;
			if (type != RewardedAdType.OpenTimedBooster)
			{
				return;
			}
			boosterToInstantOpen = model;
			DoOpenTimedBoosterInstant(null);
		}

		/// <summary>
		/// After a watched main screen ad, the reward animation plays and the button refreshes once
		/// it finishes.
		/// </summary>
		private void OnAdFinished(bool watched)
		{
			if (watched)
			{
				base.window.AnimateRewardedAd(RefreshAdButton);
			}
		}

		private void RefreshAdButton()
		{
			// The ad button is enabled only when the ad is available and no tutorial is running.
			// The reward pack is passed either way.
			base.window.SetupAd(base.Game.RewardedAdsManager.MainscreenAd.IsAvailable && !base.Game.TutorialManager.IsInTutorial, base.Game.RewardedAdsManager.MainscreenAd.Reward.CurrentPack);
		}

		/// <summary>
		/// Hides the quest panel, then changes state through ChangeStateAndCheckForMessages. It
		/// returns the target state instance so callers can configure it.
		/// </summary>
		private T CheckForMessagesAndChangeState<T>() where T : GameState, new()
		{
			base.window.HideQuestPanel();
			return ChangeState<ChangeStateAndCheckForMessages>().DoChangeState<T>();
		}

		private void OnStartFishingButtonClicked()
		{
			// Ignored once fishing has started or while another window is above this one.
			if (!fishingStarted && !(base.Game.WindowManager.TopWindow != base.window))
			{
				fishingStarted = true;
				if (base.Game.EquipmentManager.IsEquipmentLoaded && base.Game.FisheryManager.IsFisheryLoaded)
				{
					StartFishing();
				}
				else
				{
					// Until equipment and fishery are loaded, the start waits for lureLoadedEvent.
					base.Game.EquipmentManager.lureLoadedEvent += OnLureLoaded;
				}
			}
		}

		private void OnLureLoaded()
		{
			// Unsubscribes first so that one load triggers only one start.
			base.Game.EquipmentManager.lureLoadedEvent -= OnLureLoaded;
			StartFishing();
		}

		private void StartFishing()
		{
			// Starts a normal minigame with the current equipment and a null second argument.
			CheckForMessagesAndChangeState<MinigameWaitForCatchState>().Setup(MinigameType.NORMAL, null, base.Game.PlayerManager.Player.Equipment);
		}

		private void OnPlayerUpdate()
		{
		}

		private void OnShopButtonClicked()
		{
			// The new-bundle and new-items indicators reset after the shop state is requested.
			CheckForMessagesAndChangeState<ShopWindowState>().SetupEnterModel(ShopEnterModel.FromMainscreenButton);
			base.Game.OfferPackManager.HasNewBundle = false;
			base.Game.ShopManager.NewItemsModel.NewItemsCount = 0;
		}

		private void OnClanButtonClicked()
		{
			// Suppresses messages while the clan refresh is pending. The clan window opens only
			// from the refresh callback.
			ignoreMessage = true;
			base.Game.ClanManager.Refresh(delegate
			{
				ChangeState<ClanWindowState>();
			});
		}

		private void OnFreeRewardClicked()
		{
			// A click with zero free boosters does nothing.
			if (base.Game.FreeRewardManager.FreeBooster.Amount > 0)
			{
				base.Game.FreeRewardManager.ClaimFreeBooster(OnFreeBoosterOpened);
			}
		}

		private void OnFreeBoosterOpened(ClaimableRewardModel model)
		{
			// Shows the claimed reward with an empty completion callback.
			base.Game.RewardManager.ShowAndClaim(model, WindowState.DoNothing);
		}

		private void OnDuelBoosterClicked()
		{
			// Clicks before the duel booster is ready to claim are ignored.
			if (base.Game.DuelBoosterManager.DuelBoosterInfoModel.IsReadyToClaim)
			{
				base.Game.DuelBoosterManager.ClaimDuelBooster(OnDuelBoosterOpened);
			}
		}

		private void OnDuelBoosterOpened(ClaimableRewardModel model)
		{
			base.Game.RewardManager.ShowAndClaim(model, WindowState.DoNothing);
		}

		private void OnLureButtonClicked()
		{
			LureModel initialLure = null;
			// During a tutorial the album opens on the tutorial's lure. Outside it, the album hint
			// is hidden and no lure is preselected.
			if (base.Game.TutorialManager.IsInTutorial)
			{
				initialLure = base.Game.TutorialManager.LureToUpgrade;
			}
			if (!base.Game.TutorialManager.IsInTutorial)
			{
				base.window.HideCardAlbumHint();
			}
			ChangeState<CardAlbumWindowState>().Setup(new CardAlbumWindowState.Model
			{
				Lures = base.Game.PlayerManager.Player.Backpack.Lures,
				VisibleFish = base.Game.FisheryManager.VisibleFish,
				InitialLure = initialLure
			});
		}

		public override void OnNativeBackButtonClicked()
		{
			// The back button asks for confirmation before quitting.
			base.Game.GameStateMachine.ShowOkCancelPopup("quit_application_popup_title", "quit_application_popup_description", OnQuitApplicationPopupButtonClicked);
		}

		private void OnCurrentFisheryChanged()
		{
			base.window.UpdateFishery(base.Game.FisheryManager.CurrentFisheryModel);
		}

		private void OnQuitApplicationPopupButtonClicked(bool result)
		{
			// The application quits only on confirmation.
			if (result)
			{
				Application.Quit();
			}
		}

		private void OnDuelClicked()
		{
			// ShowDuelLockedTooltip is passed as the callback for when matching cannot start.
			base.Game.DuelsManager.StartMatching(ShowDuelLockedTooltip);
		}

		private void OnMatchStarted()
		{
			base.window.HideQuestPanel();
			// Adds the search state on top of this one rather than replacing it.
			base.Game.GameStateMachine.AddState<SearchForOpponentState>();
			if (!base.Game.TutorialManager.IsInTutorial)
			{
				// The duel hint stays visible during a tutorial.
				base.window.HideDuelButtonHint();
			}
		}

		private void OnEnterToTutorialDuel()
		{
			// Enters the tutorial duel directly with the player's profile and the duel init model.
			base.Game.GameStateMachine.AddState<PlayerVsPlayerState>().Setup(base.Game.PlayerManager.Player.Profile, base.Game.DuelsManager.InitModel);
		}

		private void OnExtendedGearIconClicked()
		{
			// Opens gear with a default model after message handling.
			CheckForMessagesAndChangeState<GearWindowState>().Setup(new GearWindowState.Model());
		}

		private void ShowDuelLockedTooltip()
		{
			base.window.ShowDuelLockedTooltip();
		}

		private void OnBuffBought(BuffModel buffModel)
		{
			// Opens the shop on the buff category, with the clicked buff as the entry model.
			CheckForMessagesAndChangeState<ShopWindowState>().ShowCategory(ShopItemType.BUFF).SetupEnterModel(ShopEnterModel.FromBuffIcon(buffModel));
		}

		private void OnBuffEquipped(BuffModel buffModel)
		{
			// Both buff results go to empty handlers, so the window receives no response either
			// way.
			base.Game.BuffManager.EquipBuff(buffModel, OnSuccess, OnFail);
		}

		private void OnBuffUnequipped(BuffModel buffModel)
		{
			base.Game.BuffManager.UnequipBuff(buffModel, OnSuccess, OnFail);
		}

		private void OnSuccess()
		{
		}

		private void OnFail()
		{
		}

		private void OnTimedBoosterStartOpen(TimedBoosterModel model)
		{
			// Starts the timer on the booster identified by its Index.
			base.Game.DuelsManager.OpenTimedBooster(model.Index);
		}

		private void OnTimedBoosterInstantOpen(TimedBoosterModel model)
		{
			// Stores the booster first because the resource check's callback receives only the
			// price.
			boosterToInstantOpen = model;
			// When resources suffice, the check calls DoOpenTimedBoosterInstant. The shop entry
			// model covers the deficiency case.
			base.Game.ShopManager.CheckResources(new PriceContentModel(model.PriceToInstantOpen), DoOpenTimedBoosterInstant, ShopEnterModel.FromResourceDeficiency.ToInstantOpenTimedBooster);
		}

		private void DoOpenTimedBoosterInstant(SinglePriceContentModel price)
		{
			// Uses the stored booster and does not read the price argument, so the watched-ad path
			// can pass null.
			base.window.CloseInfoTooltip(boosterToInstantOpen);
			base.Game.DuelsManager.ClaimTimeBooster(boosterToInstantOpen.Index, OnTimedBoosterClaimed);
		}

		private void OnTimedBoosterInfoClicked(TimedBoosterModel model)
		{
		}

		private void OnTimedBoosterClaimClicked(TimedBoosterModel model)
		{
			// Calls the ClaimTimeBooster overload without an index.
			base.Game.DuelsManager.ClaimTimeBooster(OnTimedBoosterClaimed);
		}

		private void OnQuestButtonClicked()
		{
		}

		private void OnTimedBoosterClaimed(ClaimableRewardModel model)
		{
			// Shows the reward with a null completion callback.
			base.Game.RewardManager.ShowAndClaim(model, null);
		}

		private void ProcessDuelReconnect()
		{
			// Reads the reconnect state before marking it processed, so each reconnect is handled
			// on one resume only.
			ReconnectState reconnect = base.Game.DuelsManager.Reconnect;
			base.Game.DuelsManager.NotiftyReconnectProcessed();
			if (reconnect != ReconnectState.None)
			{
				// Any reconnect suppresses main screen messages until the next resume.
				ignoreMessage = true;
			}
			// After 0.2 s, routes to the matching duel state. ReconnectState.None matches no case,
			// so nothing opens.
			Timer.AddTask(delegate
			{
				switch (reconnect)
				{
				case ReconnectState.WaitingForOpponentChooseFish:
					base.Game.GameStateMachine.AddState<DuelChooseFishState>().Setup(base.Game.DuelsManager.InitModel);
					break;
				case ReconnectState.ChoosingFish:
					base.Game.GameStateMachine.AddState<DuelChooseFishState>().Setup(base.Game.DuelsManager.InitModel);
					break;
				case ReconnectState.InDuel:
					// The fishery and initial lure change first, and the duel main screen is added
					// only from the callback.
					base.Game.DuelsManager.ChangeFisheryAndEquipInitialLure(GoToDuelMainscreen);
					break;
				case ReconnectState.AfterDuel:
					base.Game.GameStateMachine.AddState<DuelSummaryWindowState>().Setup(base.Game.DuelsManager.Model);
					break;
				}
			}, 0.2f, useUnscaledDeltaTime: false);
		}

		private void GoToDuelMainscreen()
		{
			base.Game.GameStateMachine.AddState<DuelMainscreenState>().Setup(base.Game.DuelsManager.Model);
		}

		private void OnShowCollection()
		{
			// Both profile entries go through message handling and differ only in the tab opened.
			CheckForMessagesAndChangeState<MyProfileState>().ShowCollectionsTab();
		}

		private void OnShowAchievements()
		{
			CheckForMessagesAndChangeState<MyProfileState>().ShowAchievementsTab();
		}

		private void OnQuestShown()
		{
			// Claims only when the current fishery has a completed story quest. Tutorial steps
			// move to "quest_claimed", then to "quest_open" after 1.5 s.
			if (base.Game.FisheryManager.CurrentFisheryModel.CurrentStoryQuest != null && base.Game.FisheryManager.CurrentFisheryModel.CurrentStoryQuest.IsCompleted)
			{
				ClaimStoryQuest();
				base.Game.TutorialManager.UpdateLocalStep("quest_claimed");
				Timer.AddTask(delegate
				{
					base.Game.TutorialManager.UpdateLocalStep("quest_open");
				}, 1.5f, useUnscaledDeltaTime: false);
			}
		}

		private void OnQuestHidden()
		{
			// Posts "quest_closing" immediately and "quest_closed" 1.5 s later.
			base.Game.TutorialManager.UpdateLocalStep("quest_closing");
			Timer.AddTask(delegate
			{
				base.Game.TutorialManager.UpdateLocalStep("quest_closed");
			}, 1.5f, useUnscaledDeltaTime: false);
		}

		private void ClaimStoryQuest()
		{
			base.Game.QuestManager.ClaimStoryQuest(OnQuestStoryRewardHandled);
		}

		private void OnQuestStoryRewardHandled(ClaimableRewardModel reward)
		{
			// In the main screen quest view the reward shows immediately. Otherwise it waits for
			// the window's showQuestRewards signal.
			storyQuestReward = reward;
			if (Content.Settings.StoryQuestView == StoryQuestViewType.Mainscreen)
			{
				readyToShowReward = true;
			}
			ShowQuestReward();
		}

		private void CheckChangeStatus()
		{
			// Acts only if this state is still current when the timer fires. The notification
			// shows 0.03 s later, and then the change details are cleared.
			if (Game.GameStateMachine.CurrentState == this && base.Game.EventManager.AnyEventChanged)
			{
				base.Game.TimerManager.AddTask(delegate
				{
					base.window.ShowEventNotification();
					base.Game.EventManager.ClearProgressChangedDetails();
				}, 0.03f, useUnscaledDeltaTime: false);
			}
		}

		private void ReadyToShowRewards()
		{
			readyToShowReward = true;
			ShowQuestReward();
		}

		private void ShowQuestReward()
		{
			// Shows nothing unless both flags are set, messages are not suppressed and this state
			// is current. A skipped reward stays stored for the next call.
			if (readyToShowReward && storyQuestReward != null && !ignoreMessage && Game.GameStateMachine.CurrentState == this)
			{
				readyToShowReward = false;
				base.Game.GameStateMachine.AddState<StoryQuestRewardState>().Setup(storyQuestReward);
				storyQuestReward = null;
			}
		}

		private void OnStoryQuestRewardHandled()
		{
			// Marks story quests new only when messages are queued and a current story quest
			// exists, then switches the window's quest view.
			if (base.Game.MessagesManager.HasMessage() && base.Game.FisheryManager.CurrentFisheryModel.CurrentStoryQuest != null)
			{
				base.Game.FisheryManager.CurrentFisheryModel.StoryQuestsModel.MarkNew();
			}
			base.window.SwitchStoryQuest();
		}

		private void OnEventButtonClicked()
		{
			// The hub opens only after the short event refresh completes.
			base.Game.ShortEventManager.Refresh(OpenEventHub);
		}

		private void OnEventClicked(EventModel model)
		{
			// When progress has changed, the click only clears the change details and does not
			// open the event window.
			base.Game.EventManager.Refresh(delegate
			{
				if (base.Game.EventManager.AnyEventChanged)
				{
					base.Game.EventManager.ClearProgressChangedDetails();
				}
				else
				{
					base.Game.EventManager.OpenEventWindow(model);
				}
			});
		}

		private void OnOfferPackClicked(OfferPackModel model)
		{
			ChangeState<OfferPackPopupState>().Setup(model);
		}

		private void OpenEventHub()
		{
			// Same rule for the hub: a changed short event clears the details instead of opening
			// it.
			if (!base.Game.ShortEventManager.AnyEventChanged)
			{
				ChangeState<ShortEventHubState>().Setup(base.Game.EventManager.AllEvents);
			}
			else
			{
				base.Game.EventManager.ClearProgressChangedDetails();
			}
		}

		protected override void ShowFishInfoState(CardAlbumWindowState.Model model)
		{
			// Fish info opens in the card album after message handling.
			CheckForMessagesAndChangeState<CardAlbumWindowState>().Setup(model);
		}

		private void OnHowToPlayClicked()
		{
			ChangeState<HowToPlayWindowState>();
		}

		private void SetupEvents()
		{
			base.window.SetupEvents(base.Game.EventManager.EventsOnMainscreen);
		}

		/// <summary>
		/// Reads two A/B options, falling back to "holder" and "shop_icon_1". The second option
		/// selects the main screen icon bundle entry.
		/// </summary>
		public void SetupShopButton()
		{
			string abOption = base.Game.content.GetAbOption("shopButtonAnimationOptions", "holder");
			string abOption2 = base.Game.content.GetAbOption("shopBundleIcon", "shop_icon_1");
			AssetBundleEntryMsg mainscreenIcon = base.Game.content.GetMainscreenIcon(abOption2);
			base.window.SetupShopButton(abOption, mainscreenIcon, base.Game.LocalShopOffersManager.Model);
		}
	}
}
