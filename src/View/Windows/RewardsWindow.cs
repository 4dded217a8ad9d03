/*
 * Reward popup with one public Setup per reward source. Each builds a localized title and optional
 * subtitle, then passes a ClaimableRewardModel to the private Setup. That method fills the slots,
 * sets the titles, hooks the claim button and fires the "show" animation trigger after 0.1 s. A
 * claim press raises claimClicked. Claim runs the visible slots in an ActionSequencer and shows
 * the blende. claimFinished is then raised once per Claim, when the sequence ends or when the
 * blende is tapped, whichever comes first.
 */
using System;
using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model;
using Assets.Code.Model.Championship;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Minigame;
using Assets.Code.Model.Quest;
using Assets.Code.Model.Reward;
using Assets.Code.Utils;
using Assets.Code.Utils.SerializableDictionaries;
using Assets.Code.View.Elements;
using Dallato;
using Dallato.Input.Events;
using UnityEngine;
using QuestType = Assets.Code.Utils.SerializableDictionaries.QuestTypeStringDictionary;

namespace Assets.Code.View.Windows {
	public class RewardsWindow : Window,
					ISetupable<CompletedQuestInfo>,
					ISetupable<ChampionshipReceivedRewardModel>,
					ISetupable<InAppPurchaseRewardModel>,
					ISetupable<ClaimableRewardModel>,
					ISetupable<ChallengeBundleRewardModel>,
					ISetupable<ChallengeReceivedRewardModel>,
					ISetupable<MinigameModel> {

		/// <summary>
		/// These prefix the fallback text that appears in the title when a quest type is missing
		/// from either header dictionary.
		/// </summary>
		private const string NO_TRANSLATION_ID_FOR_QUEST_TEXT = "no translation id for: ";
		private const string NO_REPLACE_KEY_FOR_QUEST_TEXT = "no translation id for: ";

		private const string REWARD_WINDOW_CHAMPIONSHIP_REWARD_TITLE = "rewardWindow_championshipRewardTitle";
		private const string REWARD_WINDOW_CHAMPIONSHIP_REWARD_SUBTITLE = "rewardWindow_championshipRewardSubtitle";
		private const string REWARD_WINDOW_IN_APP_PURCHASE_REWARD_TITLE = "rewardWindow_inAppPurchaseRewardTitle";
		private const string REWARD_WINDOW_IN_APP_PURCHASE_REWARD_SUBTITLE = "rewardWindow_inAppPurchaseRewardSubtitle";
		private const string REWARD_WINDOW_BOOSTER_TITLE = "rewardWindow_BoosterTitle";
		private const string REWARD_WINDOW_FREE_BOOSTER_REWARD_TITLE = "rewardWindow_freeBoosterRewardTitle";
		private const string REWARD_WINDOW_FREE_BOOSTER_REWARD_SUBTITLE = "rewardWindow_freeBoosterRewardSubtitle";
		private const string REWARD_WINDOW_BOSS_TITLE = "rewardWindow_BossTitle";
		private const string STORY_QUEST_REWARD_SUBTITLE = "storyQuestRewardSubtitle";
		private const string STORY_QUEST_REWARD_TITLE = "storyQuestRewardTitle";
		private const string CHALLENGE_BUNDLE_TITLE = "challengeBundleRewardTitle";
		private const string CHALLENGE_BUNDLE_SUBTITLE = "challengeBundleRewardSubtitle";
		private const string CHALLENGE_REWARD_TITLE = "challengeRewardTitle";
		private const string CHALLENGE_REWARD_SUBTITLE = "challengeRewardSubtitle";

		[SerializeField] private PackLayout rewardsPackLayout;
		[SerializeField] private List<RewardWindowItemSlotInjector> rewardElements;
		[SerializeField] private RewardsWindowScaleRewardsStateSwitch scaleParameter;
		/// <summary>
		/// Maps a quest type to the translation id of its header.
		/// </summary>
		[SerializeField] private QuestType headersTranslationId;
		/// <summary>
		/// Maps a quest type to the placeholder in that header that is replaced with the quest's
		/// own title.
		/// </summary>
		[SerializeField] private QuestType headersReplaceKeyTranslationId;
		[SerializeField] private TextContent titleText;
		[SerializeField] private TextContent subtitleText;
		[SerializeField] private ButtonInjector claimButtonInjector;
		[SerializeField] private GameObject blende;
        [SerializeField] private Animator animator;

		public event Action claimClicked;
		public event Action claimFinished;

		/// <summary>
		/// Reset by Claim and set by the first OnClaimFinished, so a sequence end and a blende tap
		/// together still raise claimFinished once.
		/// </summary>
		private bool claimFinishedRaised;

        protected override void Awake() {
            base.Awake();
			Util.GetGestureHandlers(blende).tap.Add(OnBlendeTap);
        }

        public void Setup(MinigameModel minigameModel) {
			// The boss title is formatted with the localized fish name; a null subtitle hides the
			// subtitle text.
			string title = Lockit.GetLockit(REWARD_WINDOW_BOSS_TITLE, Lockit.GetLockit(minigameModel.Fish.TranslationId));
			Setup(minigameModel.BossReward, title, null);
		}

		/// <summary>
		/// If the type is in both dictionaries, the header is localized and its placeholder is
		/// swapped for TitleTranslation. If it is missing from the first, the title starts as
		/// fallback text. If it is missing from the second, a second fallback is appended instead.
		/// </summary>
		public void Setup(CompletedQuestInfo completedQuestInfo) {
			string title = headersTranslationId.ContainsKey(completedQuestInfo.QuestType)
				? Lockit.GetLockit(headersTranslationId[completedQuestInfo.QuestType])
				: NO_TRANSLATION_ID_FOR_QUEST_TEXT + completedQuestInfo.QuestType.ToString();

			if (headersReplaceKeyTranslationId.ContainsKey(completedQuestInfo.QuestType)) {
				title = title.Replace(headersReplaceKeyTranslationId[completedQuestInfo.QuestType], completedQuestInfo.TitleTranslation);
			} else {
				title = title + NO_REPLACE_KEY_FOR_QUEST_TEXT + completedQuestInfo.QuestType.ToString();
			} 

			Setup(completedQuestInfo.Reward, title, null);
		}

		public void Setup(ChampionshipReceivedRewardModel championshipReward) {
			string title = Lockit.GetLockit(REWARD_WINDOW_CHAMPIONSHIP_REWARD_TITLE);
			string subtitle = Lockit.GetLockit(REWARD_WINDOW_CHAMPIONSHIP_REWARD_SUBTITLE, championshipReward.Place);
			Setup(championshipReward.Reward, title, subtitle);
		}

		public void Setup(InAppPurchaseRewardModel inAppPurchaseReward) {
			string title = Lockit.GetLockit(REWARD_WINDOW_IN_APP_PURCHASE_REWARD_TITLE);
			string subtitle = Lockit.GetLockit(REWARD_WINDOW_IN_APP_PURCHASE_REWARD_SUBTITLE, Lockit.GetLockit(inAppPurchaseReward.ItemTranslationId));
			Setup(inAppPurchaseReward.Reward, title, subtitle);
		}


		/// <summary>
		/// This model is already claimable, so it is passed through directly with the story quest
		/// titles.
		/// </summary>
		public void Setup(ClaimableRewardModel reward) {
			string title = Lockit.GetLockit(STORY_QUEST_REWARD_TITLE);
			string subtitle = Lockit.GetLockit(STORY_QUEST_REWARD_SUBTITLE);
			Setup(reward, title, subtitle);
		}

		public void Setup(ChallengeBundleRewardModel reward) {
			string title = Lockit.GetLockit(CHALLENGE_BUNDLE_TITLE);
			string subtitle = Lockit.GetLockit(CHALLENGE_BUNDLE_SUBTITLE);
			Setup(reward.Reward,title, subtitle);
		}

		public void Setup(ChallengeReceivedRewardModel reward) {
			string title = Lockit.GetLockit(CHALLENGE_REWARD_TITLE);
			string subtitle = Lockit.GetLockit(CHALLENGE_REWARD_SUBTITLE);
			Setup(reward.Reward, title, subtitle);
		}

		/// <summary>
		/// Only active slots, meaning those given an item by SetupElement, are sequenced, in list
		/// order. The blende is shown so that a tap can end the claim early.
		/// </summary>
		public void Claim() {
			claimFinishedRaised = false;
			ActionSequencer sequencer = new ActionSequencer();

			sequencer.Add(
				rewardElements.FindAll(slot => slot.gameObject.activeSelf)
					.ConvertAll(slot => slot.Component));

			sequencer.Run(OnClaimFinished);
			blende.gameObject.SetActive(true);
		}

		private void Setup(ClaimableRewardModel model, string title, string subtitle) {
			SetupModel(model);
			SetupTitles(title, subtitle);

			claimButtonInjector.Component.clicked += OnClaimButtonClicked;
			// The "show" trigger fires 0.1 s after setup, once the slots and titles are set.
			Timer.AddTask(() => {
                animator.SetTrigger("show");
            }, 0.1f);
		}

		private void SetupModel(ClaimableRewardModel model) {
			// Fewer than 4 items use BIG, otherwise SMALL: 3 items give BIG, 4 give SMALL.
			scaleParameter.Switch(model.Summary.Items.Count < 4 ? RewardsWindowScaleRewardsStateSwitch.State.BIG : RewardsWindowScaleRewardsStateSwitch.State.SMALL);
			for (int i = 0; i < rewardElements.Count; i++) {
				// Slots past the item count get null and are hidden; items past the slot count are
				// not shown. With 5 slots and 2 items, slots 0–1 are filled and slots 2–4 are
				// hidden.
				SetupElement(i, i < model.Summary.Items.Count ? model.Summary.Items[i] : null);
			}

			// Runs after every slot has been toggled, so the layout sees the final set of visible
			// slots.
			rewardsPackLayout.Revalidate();
		}

		private void SetupTitles(string title, string subtitle) {
			titleText.Text = title;

			// Only null hides the subtitle; an empty string still shows an empty subtitle.
			if (subtitle != null) {
				subtitleText.gameObject.SetActive(true);
				subtitleText.Text = subtitle;
			} else {
				subtitleText.gameObject.SetActive(false);
			}
		}

		private void SetupElement(int index, ClaimableRewardItemModel model) {
			if (model == null) {
				rewardElements[index].gameObject.SetActive(false);
				return;
			}

			rewardElements[index].gameObject.SetActive(true);
			rewardElements[index].Component.Setup(model);
		}

		private void OnClaimButtonClicked(Gui.Button button) {
			// The button is disabled before claimClicked is raised.
			claimButtonInjector.Component.Disable();
			if (claimClicked != null) {
				claimClicked();
			}
		}

		private void OnClaimFinished() {
			if (claimFinishedRaised) {
				return;
			}
			claimFinishedRaised = true;
			if (claimFinished != null) {
				claimFinished();
			}
		}

		/// <summary>
		/// A blende tap raises claimFinished straight away. If the sequence also completes, the
		/// event is not raised again for the same claim.
		/// </summary>
		private bool OnBlendeTap(TapInfo ti) {
			OnClaimFinished();
			return true;
		}
	}
}
