/*
 * Popup for drawing a new perk for a gear perk slot and deciding whether to keep it. Setup fills
 * the old perk, the lottery and the shuffle buttons, and notes whether the slot was empty, which
 * counts as a first draw. The owner calls StartLotteryAnimation when a shuffle begins and
 * FinishLotteryAnimation with the results. A single result lands directly, while several open a
 * panel to pick from. The chosen perk is flown by an animated copy into the new-perk slot while
 * input is blocked, then stored and shown, and the buttons report the choice through confirm or
 * cancel.
 */
namespace Assets.Code.View.Windows
{
	using System.Collections.Generic;
	using UnityEngine;
	using Dallato;
	using Code.Utils;
	using Code.Model.Equipement;
	using Code.Gui;
	using Code.Model.Player;
	using Code.View.Elements;
	using System;
	using Code.Gui.TemplatedInjectors;
	using Code.Gui.StateSwitches;
	using Assets.Code.Model.Content.Item.ExtendedGear;
	using Assets.Code.View.Panels;

	public class ExtendedGearWindowConfirmPopup : Window, ISetupable<ExtendedGearWindowConfirmPopup.Model>
	{
		public class ChoosenPerkModel
		{
			public ShuffledPerkModel PerkModel { get; }
            public Vector3 PerkPosition { get; }

            public ChoosenPerkModel(ShuffledPerkModel perkModel, Vector3 perkPosition)
            {
				PerkModel = perkModel;
				PerkPosition = perkPosition;
            }
        }

		public class Model
		{
			public ExtendedGearPerkSlotModel SlotModel;
			public List<BasePerkModel> OtherSlots;
		}

		public OrderedDelegate<ShuffledPerkModel> confirm = new OrderedDelegate<ShuffledPerkModel>();
		public OrderedDelegate cancel = new OrderedDelegate();
		public OrderedDelegate<ExtendedGearShuffleContentModel> shuffle = new OrderedDelegate<ExtendedGearShuffleContentModel>();
		
		[SerializeField] private ButtonInjector newPerkButton;
		[SerializeField] private ButtonInjector oldPerkButton;
		[SerializeField] private ExtendedGearPerkSlotElementInjector oldPerk;
		[SerializeField] private ExtendedGearPerkSlotElementInjector newPerk;
		[SerializeField] private PerkShuffleButtonsPanel shuffleButtons;
		[SerializeField] private ExtendedGearPerkLotteryElement lottery;
		[SerializeField] private ElementVisibilityStateSwitch oldPerkDrawnStateSwitch;
		[SerializeField] private ToggleStateSwitch perkToConfirmStateSwitch;
		[SerializeField] private PackLayout perksToChooseLayout;
		[SerializeField] private SelectMultiplePerkPanel multiplePerkPanel;
		[SerializeField] private ElementVisibilityStateSwitch selectMultiplePerkPanelVisibility;
		[SerializeField] private ExtendedGearPerkSlotElementInjector animatedPerk;
		[SerializeField] private float perkAnimationTime = 1;
		[SerializeField] private AnimationCurve perkAnimationDynamic = AnimationCurve.Linear(0, 0, 1, 1);
		[SerializeField] private float animatedPerkZOffset = -1000;

		/// <summary>
		/// True when the slot had no perk at Setup. In that case the drawn perk goes into the
		/// old-perk element (see NewPerkSlot), and the old-perk section is hidden.
		/// </summary>
		private bool firstPerkDraw;

		/// <summary>
		/// The latest drawn perk, set only when the fly-in animation finishes; confirm passes this
		/// value.
		/// </summary>
		private ShuffledPerkModel shuffledPerkModel;
		private float startLotteryAnimationTime;
		private Model model;

		internal void StartLotteryAnimation()
		{
			// The shuffle buttons stay locked until a drawn perk is stored by
			// Setup(ShuffledPerkModel).
			shuffleButtons.Lock();
			lottery.StartAnimation();
		}

		internal void FinishLotteryAnimation(IList<ShuffledPerkModel> shuffledPerkModels)
		{
			// With exactly one result, the lottery stops on it and supplies its position for the
			// fly-in. With any other count, the player picks in the multiple-perk panel.
			if (shuffledPerkModels.Count == 1)
			{
				lottery.FinishAnimation(shuffledPerkModels[0], perkModel =>
				{
					ShowMoveToSlotAnimation(perkModel.PerkPosition, perkModel.PerkModel);
				});
			}
			else
			{
				lottery.StopAnimation(() =>
				{
					selectMultiplePerkPanelVisibility.Visible = true;
					multiplePerkPanel.Setup(shuffledPerkModels);
				});
			}
		}

		private void OnPerkFromMultipleSelected(ShuffledPerkModel perkModel, Vector3 perkPosition)
		{
			selectMultiplePerkPanelVisibility.Visible = false;
			lottery.SetupShuffledPerk(perkModel);
			ShowMoveToSlotAnimation(perkPosition, perkModel);
		}

		private void ShowMoveToSlotAnimation(Vector3 targetPosition, ShuffledPerkModel perkModel)
		{
			// Input stays blocked until the tween's callback stores the perk, so no button acts on
			// the earlier perk while the copy is still moving.
			Root.GetInstance().BlockInput();
			StartMoveToSlotAnimation(targetPosition, perkModel, () =>
			{
				Setup(perkModel);
				Root.GetInstance().UnlockInput();
			});
		}

		private void StartMoveToSlotAnimation(Vector3 targetPosition, BasePerkModel perkModel, Action callback)
		{
			// The negated serialized offset is turned into a world vector and added to both the
			// start and the target, so the copy moves along the same offset. The start's local z
			// is then set to -100.
			var localZOffset = animatedPerk.gameObject.transform.TransformVector(new Vector3(0, 0, -animatedPerkZOffset));
			animatedPerk.gameObject.transform.position = targetPosition + localZOffset;
			animatedPerk.gameObject.transform.localPosition = 
				new Vector3(animatedPerk.gameObject.transform.localPosition.x, animatedPerk.gameObject.transform.localPosition.y, -100);
			animatedPerk.Component.Setup(perkModel);
			
			// When the position tween completes, the copy is hidden before the callback, leaving
			// the real slot to show the perk.
			TweenManager.Main.Add(animatedPerk.gameObject, () =>
			{
				animatedPerk.gameObject.SetActive(false);
				callback();
			}, new PositionTween(TweenPositionMode.DallatoGlobal,
				NewPerkSlot.gameObject.transform.position + localZOffset, this.perkAnimationTime, true,
				this.perkAnimationDynamic.Evaluate));
			animatedPerk.gameObject.SetActive(true);
		}

		protected override void Awake()
		{
			base.Awake();
			newPerkButton.clicked += OnNewPerkButtonClicked;
			oldPerkButton.clicked += OnOldPerkButtonClicked;
			shuffleButtons.shuffle += shuffle;
			multiplePerkPanel.perkSelected += OnPerkFromMultipleSelected;
		}

		public void Setup(Model popupModel)
		{
			model = popupModel;
			// A slot with no perk makes this a first draw, which changes where the drawn perk is
			// shown and what the old-perk button does.
			firstPerkDraw = !popupModel.SlotModel.PerkModel.HasPerk;
			// The new-perk element is filled from the last drawn perk kept on this instance.
			newPerk.Component.Setup(shuffledPerkModel);
			SetupOtherModels(popupModel.OtherSlots);
			SetupStateSwitch();
			SetupShuffleButtons(popupModel.SlotModel);
			SetupOldPerk(popupModel.SlotModel.PerkModel);
		}

		private void Setup(ShuffledPerkModel perkModel)
		{
			perkToConfirmStateSwitch.Switch(true);
			shuffleButtons.Unlock();
			shuffledPerkModel = perkModel;
			NewPerkSlot.Setup(perkModel);
		}

		/// <summary>
		/// On a first draw there is no old perk to compare with, so the old-perk element itself
		/// receives the drawn perk.
		/// </summary>
		private ExtendedGearPerkSlotElement NewPerkSlot
		{
			get { return firstPerkDraw ? oldPerk.Component : newPerk.Component; }
		}

		private void SetupStateSwitch()
		{
			oldPerkDrawnStateSwitch.Visible = !firstPerkDraw;
			perksToChooseLayout.Revalidate();
		}

		private void SetupShuffleButtons(ExtendedGearPerkSlotModel perkSLotModel)
		{
			shuffleButtons.Setup(perkSLotModel);
		}

		private void SetupOtherModels(List<BasePerkModel> otherModels)
		{
			lottery.Setup(otherModels);
		}

		private void OnNewPerkButtonClicked()
		{
			confirm.Invoke(shuffledPerkModel);
		}

		private void SetupOldPerk(BasePerkModel perk)
		{
			oldPerk.Component.Setup(perk);
			// The lottery starts out showing the slot's current perk.
			lottery.SetupShuffledPerk(perk);
		}

		private void OnOldPerkButtonClicked()
		{
			// On a first draw, the old-perk element holds the drawn perk, so this button confirms
			// it. It first closes the window when the slot already holds a perk with equal values,
			// and confirms in every case. Otherwise it raises cancel.
			if (firstPerkDraw)
			{
				if (model.SlotModel.PerkModel.HasPerk && model.SlotModel.PerkModel.EqualValues(shuffledPerkModel))
					OnCloseButtonClicked();
				OnNewPerkButtonClicked();
			}
			else
				cancel.Invoke();
		}
	}
}
