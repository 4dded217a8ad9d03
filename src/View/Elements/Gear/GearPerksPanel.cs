/*
 * Drives the perk-picking flow for a piece of extended gear. SetupPanel fills two virtual groups,
 * one from PerkSlots and one from UnlockedPerkSlots, and gives the lottery a list of random perk
 * models to spin through. The real lottery results arrive later through FinishLotteryAnimation. A
 * single result opens the confirm view directly; otherwise the multiple-selection panel opens, and
 * its pick opens the confirm view. In the confirm view the player drags the new perk onto an
 * unlocked slot. The drop raises onSlotChosen with the perk stored in currentShuffleModel and the
 * slot index, then tweens the perk onto that slot.
 */
using System;
using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Content.Item.ExtendedGear;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using Assets.Code.View.Panels;
using Assets.Code.View.TabbedPanels;
using Assets.Code.View.Windows;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Gear
{
	public class GearPerksPanel : SimpleTabbedWindowPanel<GearPerksPanel.Model>
	{
		/// <summary>
		/// Size of the display list built by RandomPerks for the lottery spin; the perks actually
		/// won come in through FinishLotteryAnimation, not from this list.
		/// </summary>
		private static readonly int RANDOM_MODEL_COUNT = 30;
		private static readonly float PERK_ANIMATION_TIME = .5f;
		/// <summary>
		/// Linear curve from (0,0) to (0.5,1), so evaluating it at 0.25 yields 0.5; its Evaluate is
		/// passed to the position tween as the easing function.
		/// </summary>
		private static readonly AnimationCurve PERK_ANIMATION_CURVE = AnimationCurve.Linear(0, 0, PERK_ANIMATION_TIME, 1);

		public class Model
		{
			public ExtendedGearModel ExtendedGear;
		}

		[SerializeField] private VirtualElementGroup perksVirtualGroup;
		[SerializeField] private VirtualElementGroup confirmPerkVirtualGroup;
		[SerializeField] private GearWindowPerkSlotElement elementPrefab;
		[SerializeField] private GameObject confirmView;
		[SerializeField] private ButtonInjector leaveConfirmViewButton;

		[SerializeField] private GearWindowPerkSlotElementInjector newPerk;
		[SerializeField] private SelectMultiplePerkPanel multiplePerkPanel;
		[SerializeField] private ElementVisibilityStateSwitch selectMultiplePerkPanelVisibility;

		[SerializeField] private ExtendedGearPerkLotteryElement lottery;

		private ShuffledPerkModel currentShuffleModel;
		private Vector3 initNewPerkPosition;

		/// <summary>
		/// Raised with the perk being confirmed and its slot index among UnlockedPerkSlots, before
		/// the move tween starts.
		/// </summary>
		public OrderedDelegate<ShuffledPerkModel, int> onSlotChosen = new OrderedDelegate<ShuffledPerkModel, int>();

		void Awake()
		{
			leaveConfirmViewButton.Component.clicked += OnLeaveConfirmView;
			multiplePerkPanel.perkSelected += OnPerkFromMultipleSelected;
			newPerk.GetComponent<GearWindowDraggableElement>().onElementChosen += OnElementChosen;
			// Captured once so SetupConfirmView can put the perk back at its start after an
			// earlier drag or tween moved it.
			initNewPerkPosition = newPerk.transform.position;
		}

		protected override void SetupPanel(Model model)
		{
			SetupVirtualGroup(perksVirtualGroup, model.ExtendedGear.PerkSlots);
			SetupVirtualGroup(confirmPerkVirtualGroup, model.ExtendedGear.UnlockedPerkSlots);
			lottery.Setup(RandomPerks(model.ExtendedGear.PerksShuffle));
		}

		private void SetupVirtualGroup(VirtualElementGroup virtualGroup, List<ExtendedGearPerkSlotModel> perkSlots)
		{
			// Clearing first keeps a repeated setup from appending onto the previous slot
			// elements.
			virtualGroup.elements.Clear();
			virtualGroup.AddWithSetupable(elementPrefab, perkSlots);
			virtualGroup.NotifyElementListChanged();
		}

		void OnElementChosen(GearWindowPerkSlotElement element)
		{
			// The index is the dropped slot's position in confirmPerkVirtualGroup, so it follows
			// the order of UnlockedPerkSlots; the element is matched by its game object.
			int chosenSlotIdx = confirmPerkVirtualGroup.FindVirtualElement(e => e.gameObject == element.gameObject).Index;
			onSlotChosen.Invoke(currentShuffleModel, chosenSlotIdx);
			StartMoveToElement(element);
		}

		private void StartMoveToElement(GearWindowPerkSlotElement element)
		{
			Vector3 targetPos = element.gameObject.transform.position;
			// Only x and y move toward the slot; the perk keeps its own depth.
			targetPos.z = newPerk.transform.position.z;
			// CloseConfirmView is the tween's completion callback, so the confirm view stays open
			// until the perk has reached the slot.
			TweenManager.Main.Add(newPerk.gameObject, CloseConfirmView,
				new PositionTween(TweenPositionMode.DallatoGlobal, targetPos, PERK_ANIMATION_TIME, true, PERK_ANIMATION_CURVE.Evaluate));
		}

		public void StartLotteryAnimation()
		{
			CloseConfirmView();
			lottery.StartAnimation();
		}

		public void FinishLotteryAnimation(IList<ShuffledPerkModel> shuffledPerkModels)
		{
			// Exactly one result lets the lottery land on it; a count of zero or of several takes
			// the else branch.
			if (shuffledPerkModels.Count == 1)
			{
				lottery.FinishAnimation(
					shuffledPerkModels[0],
					newPerkModel => SetupConfirmView(newPerkModel.PerkModel));
			}
			else
			{
				// The selection panel is shown only after the lottery has stopped.
				lottery.StopAnimation(() =>
				{
					selectMultiplePerkPanelVisibility.Visible = true;
					multiplePerkPanel.Setup(shuffledPerkModels);
				});
			}
		}

		private void OnPerkFromMultipleSelected(ShuffledPerkModel perkModel, Vector3 position)
		{
			selectMultiplePerkPanelVisibility.Visible = false;
			SetupConfirmView(perkModel);
		}

		public void SetupConfirmView(ShuffledPerkModel newPerkModel)
		{
			// Remembered so that OnElementChosen can report which perk was placed.
			currentShuffleModel = newPerkModel;
			confirmView.SetActive(true);
			newPerk.Component.SetupWithBaseModel(newPerkModel);
			newPerk.transform.position = initNewPerkPosition;
			// The slot grid is hidden while confirming; CloseConfirmView reverses both steps.
			perksVirtualGroup.gameObject.SetActive(false);
		}

		private void OnLeaveConfirmView(Button b)
		{
			CloseConfirmView();
		}

		private void CloseConfirmView()
		{
			confirmView.SetActive(false);
			perksVirtualGroup.gameObject.SetActive(true);
		}

		private List<BasePerkModel> RandomPerks(PerksShuffleContentModel perksShuffle)
		{
			// Capacity is preallocated to the fixed count; each entry wraps one independent
			// RandomPerk draw.
			List<BasePerkModel> result = new List<BasePerkModel>(RANDOM_MODEL_COUNT);
			for (int i = 0; i < RANDOM_MODEL_COUNT; ++i)
			{
				result.Add(BasePerkModel.Random(perksShuffle.RandomPerk()));
			}
			return result;
		}
	}
}
