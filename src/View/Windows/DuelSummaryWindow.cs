/*
 * Shows the end-of-duel summary: both players' slots, the result banner, and the trophy, sc, hook
 * and clan-hook figures, plus booster state and the league rank animation. Setup fills everything
 * from the Model and starts timed animations and sounds that depend on DuelFinish.Result. Of those
 * timers, only the rank animation's task id is kept, and OnDestroy removes it. The share button
 * starts disabled in Awake and is enabled 0.5 after the window's new-state animation. It is hidden
 * when sharing is unavailable or once a share is sent.
 */
using Assets.Code.View.Elements.Duel;
using Assets.Code.Enums;
using Assets.Code.Gui;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.Tweens;
using Assets.Code.Model;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Duels;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.StateMachines.Animations;
using Assets.Code.Utils;
using Assets.Code.View.Elements;
using Assets.Code.View.Elements.Gear;
using Dallato;
using System.Collections.Generic;
using UnityEngine;
using Timer = Assets.Code.Utils.Timer;

namespace Assets.Code.View.Windows
{
	public class DuelSummaryWindow : Window, ISetupable<DuelSummaryWindow.Model>
	{
		/// <summary>
		/// Fallback icon used in the booster area when the duel has no timed booster params.
		/// </summary>
		private static readonly AssetBundleEntryModel emptyEntryModel = AssetBundleEntryModel.CreateFromAssetBundlePath("boosters/icons/small/standard_booster/FreeBoosterGrayIconContest");
		public class Model
		{
			public DuelModel duelModel;
			public LeagueContentModel leagueAfterPrevious;
			public LeagueContentModel leagueAfterFinish;
		}

		public OrderedDelegate<RodModel, List<BasePerkModel>> rodClicked = new OrderedDelegate<RodModel, List<BasePerkModel>>();
		public OrderedDelegate share = new OrderedDelegate();

		[SerializeField]
		private DuelPlayerSlotElement playerElement;
		[SerializeField]
		private DuelPlayerSlotElement opponentElement;
		[SerializeField]
		private ContestMiddleRingStateSwitch middleRingStateSwitch;
		[SerializeField]
		private ContestEndTopBarStateSwitch topBarStateSwitch;
		[SerializeField]
		private TextContent gainThropiesText;
		[SerializeField]
		private TextContent scText;
		[SerializeField]
		private TextContent earnedHooksText;
		[SerializeField]
		private TextContent earnedClanHooksText;
		[SerializeField]
		private ContestWinLoseWindowBoosterFullStateSwitch boosterStateSwich;
		[SerializeField]
		private AssetBundleSpriteQuadContent boosterIcon;
		[SerializeField]
		private DuelWinLooseRankAnimation rankAnimation;
		[SerializeField]
		private TooltipElement tooltip;
		[SerializeField]
		private TooltipElement hooksTooltip;
		[SerializeField]
		private TooltipElement clanHooksTooltip;
		[SerializeField]
		private Button tooltipButton;
		[SerializeField]
		private Button hooksTooltipButton;
		[SerializeField]
		private Button clanHooksTooltipButton;
		[SerializeField]
		private ButtonInjector buttonShare;
		[SerializeField]
		private GameObject winAnimationPrefab;
		[SerializeField]
		private GameObject[] objectsToShake;
		[SerializeField]
		private GameObject winnerAnimationTarget;
		[SerializeField]
		private ToggleStateSwitch chestLockStateSwitch;
		[SerializeField]
		private PackElement boosterElement;

		private int timerTaskId = -1;
		private Model model;
		private DuelWinLooseWinnerAnimation playerSlotAnimation;

		protected override void Awake()
		{
			base.Awake();
			tooltipButton.clicked += (button) => { tooltip.Show(); };
			hooksTooltipButton.clicked += (button) => { hooksTooltip.Show(); };
			clanHooksTooltipButton.clicked += (button) => { clanHooksTooltip.Show(); };
			buttonShare.clicked += share.Invoke;

			// Both rod handlers ignore the clicked thumbnail and look up rod and perks through the
			// stored model, so they rely on Setup having run.
			playerElement.rodClicked += (RodThumbnail rod) => { rodClicked.Invoke(model.duelModel.Player.Rod, model.duelModel.Player.Perks); };
			opponentElement.rodClicked += (RodThumbnail rod) => { rodClicked.Invoke(model.duelModel.Opponent.Rod, model.duelModel.Opponent.Perks); };

			// The share button stays disabled until AfterAnimation enables it after a delay.
			buttonShare.Component.SetEnabled(false);
			Sound.StopReelSoundMinigame();

			playerElement.HideLevel();
			opponentElement.HideLevel();
		}

		public void Setup(Model model)
		{
			this.model = model;

			SetupDuel();
			SetupTrophies(model.duelModel);
			SetupBoosters(model.duelModel);
			SetupHooks(model.duelModel);
			SetupClanHooks(model.duelModel);
			scText.Text = model.duelModel.DuelFinish.ScReward.ToString();

			if (!model.duelModel.Share.ShareAvailable)
			{
				HideShareButton();
			}

			SetupAnimation(model);
			// Hides the share button as soon as the duel's share reports it was sent.
			model.duelModel.Share.shareSend += HideShareButton;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			Sound.StopSoundEffect(SoundName.LEVEL_UP_COUNTER);
			// Cancels the rank animation task if it has not fired yet.
			Timer.RemoveTask(timerTaskId);
		}

		protected override void OnDisable()
		{
			base.OnDisable();
			Sound.StopSoundEffect(SoundName.LEVEL_UP_COUNTER);
		}

		private void SetupDuel()
		{
			var duel = model.duelModel;

			playerElement.Setup(duel, duel.Player);
			opponentElement.Setup(duel, duel.Opponent);

			middleRingStateSwitch.Switch(duel.DuelFinish.Result.ConvertToMiddleRingState());
			topBarStateSwitch.Switch(ConvertToTopBarState(duel.DuelFinish.Result));
		}

		private void SetupTrophies(DuelModel duelModel)
		{
			gainThropiesText.Text = duelModel.DuelFinish.GainTrophies.ToString();
		}

		private void SetupHooks(DuelModel duelModel)
		{
			earnedHooksText.Text = duelModel.DuelFinish.EarnedAnchors.ToString();
		}

		private void SetupClanHooks(DuelModel duelModel)
		{
			earnedClanHooksText.Text = duelModel.DuelFinish.EarnedClanAnchors.ToString();
			chestLockStateSwitch.Switch(!duelModel.DuelFinish.CanParticipateInChest);
		}

		/// <summary>
		/// Any status other than PLAYER_WINNING or OPPONENT_WINNING maps to the draw banner.
		/// </summary>
		private static ContestEndTopBarStateSwitch.State ConvertToTopBarState(DuelWinningStatus status)
		{
			switch (status)
			{
				case DuelWinningStatus.PLAYER_WINNING:
					return ContestEndTopBarStateSwitch.State.CONTEST_WIN;
				case DuelWinningStatus.OPPONENT_WINNING:
					return ContestEndTopBarStateSwitch.State.CONTEST_LOSE;
				default:
					return ContestEndTopBarStateSwitch.State.CONTEST_DRAW;
			}
		}

		/// <summary>
		/// A non-win gives NOT_HAVING. A win gives NOTHING when no booster was awarded and HAVING
		/// when one was. Separately, when TimedBoosterParamsContentModel is null the icon is
		/// replaced with the empty entry and boosterElement is not set up. Otherwise boosterElement
		/// receives DuelFinish.Booster, whatever the result.
		/// </summary>
		private void SetupBoosters(DuelModel duelModel)
		{
			if (duelModel.DuelFinish.Result != DuelWinningStatus.PLAYER_WINNING)
				boosterStateSwich.Switch(ContestWinLoseWindowBoosterFullStateSwitch.State.NOT_HAVING);
			else
				boosterStateSwich.Switch(duelModel.DuelFinish.Booster == null
					? ContestWinLoseWindowBoosterFullStateSwitch.State.NOTHING
					: ContestWinLoseWindowBoosterFullStateSwitch.State.HAVING);

			if (duelModel.TimedBoosterParamsContentModel == null)
			{
				boosterIcon.AssetBundleEntryModel = emptyEntryModel;
				return;
			}
			
			boosterElement.Setup(duelModel.DuelFinish.Booster);
		}

		/// <summary>
		/// The instance is parented keeping its world position, and its local scale is then reset
		/// to one to match the parent. The splash and dong sounds are timed at 0.8 and 2.8 after
		/// the animation starts.
		/// </summary>
		private void StartWinAnimation()
		{
			var animation = Instantiate(winAnimationPrefab, transform, true);
			animation.transform.localScale = Vector3.one;
			playerSlotAnimation = animation.GetComponent<DuelWinLooseWinnerAnimation>();
			playerSlotAnimation.StartAnimation(model.duelModel.Player.Profile, playerElement,
				model.duelModel.DuelFinish.EarnedAnchors, winnerAnimationTarget, objectsToShake);

			Timer.AddTask(() => { Sound.PlaySoundEffect(SoundName.PVP_WIN_SPLASH); }, 0.8f);
			Timer.AddTask(() => { Sound.PlaySoundEffect(SoundName.PVP_WIN_DONG); }, 2.8f);
		}

		/// <summary>
		/// The rank animation waits 2, plus on a win 0.5 per earned anchor and another 0.5. For
		/// example, 3 anchors give 2 + 1.5 + 0.5 = 4. On a draw there is no win animation and no
		/// sound.
		/// </summary>
		private void SetupAnimation(Model model)
		{
			rankAnimation.Setup(model.duelModel, model.leagueAfterPrevious, model.leagueAfterFinish);
			var itemsCount = model.duelModel.DuelFinish.EarnedAnchors;
			var itemsAnimationDelay = 0f;
			if (model.duelModel.DuelFinish.Result == DuelWinningStatus.PLAYER_WINNING)
			{
				itemsAnimationDelay = ((float)itemsCount * 0.5f) + 0.5f;
			}
			timerTaskId = Timer.AddTask(rankAnimation.Animate, 2 + itemsAnimationDelay);

			switch (model.duelModel.DuelFinish.Result)
			{
				case DuelWinningStatus.PLAYER_WINNING:
					StartWinAnimation();
					break;
				case DuelWinningStatus.OPPONENT_WINNING:
					Timer.AddTask(() => { Sound.PlaySoundEffect(SoundName.PVP_LOOSE); }, 1f);
					break;
			}
		}

		private void HideShareButton()
		{
			buttonShare.gameObject.SetActive(false);
		}

		/// <summary>
		/// The null check matters because the window can be destroyed before the 0.5 timer fires,
		/// and Unity's overloaded == treats a destroyed object as null.
		/// </summary>
		public override void AfterAnimation(AnimationType type)
		{
			base.AfterAnimation(type);
			if (type == AnimationType.NewStateAnimation)
			{
				Timer.AddTask(() =>
				{
					if (buttonShare != null)
					{
						buttonShare.Component.SetEnabled(true);
					}
				}, 0.5f);
			}
		}
	}
}
