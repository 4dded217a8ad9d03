/*
 * Drives the duel main screen: it shows the player's lure cards, buff slots, a fuse button for
 * upgrading the equipped lure and a delayed leave button. User actions are passed outward through
 * the public OrderedDelegate events rather than handled here. Setup must run with a Model before
 * most other methods, because SetupFuseButton, OnEnable and the leave timer all read the stored
 * model. The equipped lure is held in a property that moves the update subscription to the new
 * lure, so the fuse button refreshes whenever that lure changes. Chat clicks come from a
 * DuelSharedWindow that is created in Awake, wired through Attach and Detach, and destroyed in
 * OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content.Duels;
using Assets.Code.View.Elements.Duel;
using Assets.Code.Enums;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Gui.Tweens;
using Assets.Code.Model.Content;
using Assets.Code.Model.Duels;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using Assets.Code.View.Elements;
using Dallato;
using UnityEngine;
using Timer = Assets.Code.Utils.Timer;

namespace Assets.Code.View.Windows
{
	public class DuelMainscreenWindow : Window, ISetupable<DuelMainscreenWindow.Model>
	{
		public class Model
		{
			public DuelModel Duel;
			public List<LureModel> Lures;
			public List<BuffModel> BuffModels;
			public LureModel EquippedLure;
			public EquipmentModel Equipment;
		}

		public OrderedDelegate leaveClicked = new OrderedDelegate();
		public OrderedDelegate<LureModel> lureSelected = new OrderedDelegate<LureModel>();
		public OrderedDelegate onStartFishing = new OrderedDelegate();
		public OrderedDelegate<DuelChatItemContentModel> chatItemClicked = new OrderedDelegate<DuelChatItemContentModel>();
		public OrderedDelegate<BuffModel> buffBought = new OrderedDelegate<BuffModel>();
		public OrderedDelegate<BuffModel> buffEquipped = new OrderedDelegate<BuffModel>();
		public OrderedDelegate<BuffModel> buffUnequipped = new OrderedDelegate<BuffModel>();
		public OrderedDelegate howToPlayClicked = new OrderedDelegate();
		public OrderedDelegate experienceAnimationFinished = new OrderedDelegate();
		/// <summary>
		/// Id of the pending Timer task that reveals the leave button. -1 means no task is
		/// scheduled, and both the dispose method and the task's own callback reset it to that
		/// value.
		/// </summary>
		int timerTaskShowBtnQuitDuel = -1;

		[SerializeField]
		private ButtonInjector leaveButton;
		[SerializeField]
		private ElementVisibilityStateSwitch leaveStateSwitch;
		[SerializeField]
		private DuelMainscreenLuresElement lureCards;
		[SerializeField]
		private DuelBuffSlotElementInjector[] buffInjectors;
		[SerializeField]
		private PackLayout buffPackLayout;
		[SerializeField]
		private ButtonInjector startFishingButton;
		[SerializeField]
		private PriceButtonInjector fuseButton;
		[SerializeField]
		private ContestMainscreenFuseButtonStateSwitch fuseStateSwitch;
		[SerializeField]
		private AdvancedAnimator levelUpAnimation;
		[SerializeField]
		private GameObject howToPlayButton;
		[SerializeField]
		private HandElementInjector fuseHand;
		[SerializeField]
		private ElementVisibilityStateSwitch changeCardTooltipStateSwitch;
		[SerializeField]
		private LockitTextContent changeCardTooltipText;

		private DuelMainscreenWindow.Model model;

		private LureModel _equippedLureModel;
		/// <summary>
		/// The setter unsubscribes SetupFuseButton from the old lure's update event before
		/// subscribing it to the new one, so only the current lure can refresh the fuse button.
		/// Assigning null only drops the subscription.
		/// </summary>
		private LureModel EquippedLureModel
		{
			get { return _equippedLureModel; }
			set
			{
				if (_equippedLureModel != null)
				{
					_equippedLureModel.update -= SetupFuseButton;
				}
				_equippedLureModel = value;
				if (_equippedLureModel != null)
				{
					_equippedLureModel.update += SetupFuseButton;
				}
			}
		}

		/// <summary>
		/// The shared window is resolved on each access, with Attach and Detach passed so the base
		/// Window can wire and unwire the chat event.
		/// </summary>
		private DuelSharedWindow sharedWindow
		{
			get
			{
				return GetSharedWindow<DuelSharedWindow>(Attach, Detach);
			}
		}

		protected override void Awake()
		{
			base.Awake();

			leaveButton.Component.clicked += (b) => { leaveClicked.Invoke(); };
			lureCards.lureSelected += OnLureSelected;

			startFishingButton.Component.clicked += (b) => { onStartFishing.Invoke(); };

			foreach (var e in buffInjectors)
			{
				e.Component.buffBought += buffBought;
				e.Component.buffEquiped += buffEquipped;
				e.Component.buffUnequiped += buffUnequipped;
			}

			// model.EquippedLure is read when the click happens, not when Awake runs, so the
			// handler follows later NotifyEquippedLureChanged calls.
			fuseButton.clicked += () => {
				OnLureInfo(model.EquippedLure);
			};

			Util.GetGestureHandlers(howToPlayButton).tap.Add((ti) => {
				howToPlayClicked.Invoke();
				return true;
			});

			CreateSharedWindow<DuelSharedWindow>();
		}

		private void Attach(DuelSharedWindow window)
		{
			window.chatClicked += chatItemClicked;
		}

		private void Detach(DuelSharedWindow window)
		{
			window.chatClicked -= chatItemClicked;
		}

		/// <summary>
		/// The model is stored first because SetupFuseButton and the leave timer read it through
		/// the field. SetupFuseButton dereferences model.EquippedLure, so Setup expects an equipped
		/// lure.
		/// </summary>
		public void Setup(DuelMainscreenWindow.Model model)
		{
			this.model = model;

			lureCards.Setup(model.Lures, model.EquippedLure);
			SetupBuffs(model.BuffModels, model.Equipment);
			EquippedLureModel = model.EquippedLure;
			SetupFuseButton();

			sharedWindow.Setup(model.Duel);

			SetupTimerShowButtonQuitDuel();
		}

		public void OnFinishDuel()
		{
			sharedWindow.OnDuelFinished();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			// Setting the property to null removes this window's handler from the lure's update
			// event before the window goes away.
			EquippedLureModel = null;

			DisposeTimerShowButtonQuitDuel();
			DestroySharedWindow<DuelSharedWindow>();
		}

		private void DisposeTimerShowButtonQuitDuel()
		{
			if (timerTaskShowBtnQuitDuel == -1)
			{
				return;
			}
			Timer.RemoveTask(timerTaskShowBtnQuitDuel);
			timerTaskShowBtnQuitDuel = -1;
		}

		/// <summary>
		/// Hides the leave button at once and cancels any earlier task so repeated Setup calls
		/// don't stack timers. It then schedules the reveal for LifeTime minus
		/// SecondsToDisplayButtonQuitDuel; for example, 120 and 30 give a delay of 90. A setting of
		/// zero or less leaves the button hidden and schedules no task.
		/// </summary>
		private void SetupTimerShowButtonQuitDuel()
		{
			leaveStateSwitch.SwitchImmediately(ElementVisibilityStateSwitch.State.HIDDEN);

			DisposeTimerShowButtonQuitDuel();
			if (model.Duel.Settings.SecondsToDisplayButtonQuitDuel <= 0)
			{
				return;
			}
			var delay = model.Duel.LifeTime - model.Duel.Settings.SecondsToDisplayButtonQuitDuel;
			timerTaskShowBtnQuitDuel = Timer.AddTask(OnShowButtonQuitDuel, delay, false);
		}

		private void OnShowButtonQuitDuel()
		{
			leaveStateSwitch.Switch(ElementVisibilityStateSwitch.State.VISIBLE);
			timerTaskShowBtnQuitDuel = -1;
		}

		public void SetHowToPlayButtonEnabled(bool isEnabled)
		{
			howToPlayButton.SetActive(isEnabled);
		}

		/// <summary>
		/// Activates one slot per buff model, in order. Slots past buffModels.Count are deactivated
		/// and not set up, and buff models past the slot count are ignored. For example, 4 slots
		/// and 2 buffs show slots 0 and 1 and hide slots 2 and 3. The layout is revalidated after
		/// the activation changes.
		/// </summary>
		private void SetupBuffs(IReadOnlyList<BuffModel> buffModels, EquipmentModel equipment)
		{
			for (var i = 0; i < buffInjectors.Length; i++)
			{
				buffInjectors[i].gameObject.SetActive(i < buffModels.Count);
				if (i < buffModels.Count)
				{
					buffInjectors[i].Component.Setup(buffModels[i], equipment);
				}
			}
			buffPackLayout.Revalidate();
		}

		public void BlockCardInput(bool block)
		{
			lureCards.BlockInput(block);
		}

		/// <summary>
		/// Updates both the tracked property and model.EquippedLure, because SetupFuseButton reads
		/// the model field, not the property.
		/// </summary>
		public void NotifyEquippedLureChanged(LureModel lureModel)
		{
			EquippedLureModel = lureModel;
			model.EquippedLure = lureModel;
			lureCards.AnimateLureChanged(lureModel);
			SetupFuseButton();
		}

		/// <summary>
		/// The next upgrade's price is set only when the lure is UPGRADEABLE. In the OFF case the
		/// button keeps whatever price it showed last. A non-null model.EquippedLure is required.
		/// </summary>
		private void SetupFuseButton()
		{
			if (model.EquippedLure.UpgradeableStatus == UpgradeableStatus.UPGRADEABLE)
			{
				fuseStateSwitch.Switch(ContestMainscreenFuseButtonStateSwitch.State.ON);
				fuseButton.Setup(model.EquippedLure.NextUpgrade.UpgradePrice.DefaultPrice);
			}
			else
			{
				fuseStateSwitch.Switch(ContestMainscreenFuseButtonStateSwitch.State.OFF);
			}
		}

		private void OnLureSelected(LureModel lureModel)
		{
			Sound.PlaySoundEffect(SoundName.LURE_USE);
			lureSelected.Invoke(lureModel);
		}

		/// <summary>
		/// Before Setup, model is null and nothing happens. Otherwise the equipped lure is re-read
		/// from the IsEquipped flags in the lure list. If no lure is flagged, Find returns null and
		/// the fuse button is left as it was.
		/// </summary>
		protected override void OnEnable()
		{
			base.OnEnable();
			if (model == null) {
				return;
			}
			EquippedLureModel = model.Lures.Find(l => l.IsEquipped);
			model.EquippedLure = EquippedLureModel;
			lureCards.Setup(model.Lures, EquippedLureModel);
			if (EquippedLureModel != null)
			{
				SetupFuseButton();
			}
		}

		/// <summary>
		/// The animator receives the content model under the "options" key. The shared window
		/// reloads after StartMoveTime × StarsCount; for example, 0.5 × 3 gives 1.5.
		/// experienceAnimationFinished fires after a WaitTween of 1 on this gameObject, independent
		/// of the animator.
		/// </summary>
		public void AnimateLevelUp(ExpAnimationContentModel animationModel)
		{
			var data = new Hashtable()
			{
				{"options", animationModel}
			};
			levelUpAnimation.Run(new AdvancedAnimator.RunOptions
				{
					Parameters = data
				}
			);
			Timer.AddTask(sharedWindow.ReloadModel, animationModel.StartMoveTime * animationModel.StarsCount);
			TweenManager.Main.Add(gameObject, () =>
			{
				experienceAnimationFinished.Invoke();
			}, new WaitTween(1));
		}

		/// <summary>
		/// With zero or one available lure the hint hand is not shown.
		/// </summary>
		public void ShowFuseHand()
		{
			if (model.Lures.Count(l => l.IsAvailable) <= 1)
			{
				return;
			}
			fuseHand.gameObject.SetActive(true);
			fuseHand.Component.SetVisible(true);
			fuseHand.Component.StartTaping();
		}

		public void HideFuseHand()
		{
			fuseHand.gameObject.SetActive(false);
			fuseHand.Component.SetVisible(false);
		}

		/// <summary>
		/// The tooltip is visible exactly when the button is disabled, and the message text is set
		/// in either case.
		/// </summary>
		public void SetupStartFishingButton(bool isEnabled, string message)
		{
			startFishingButton.Component.SetEnabled(isEnabled);
			changeCardTooltipStateSwitch.Visible = !isEnabled;
			changeCardTooltipText.Text = message;
		}
	}
}
