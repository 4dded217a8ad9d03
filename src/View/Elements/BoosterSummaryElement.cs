/*
 * Builds the booster summary list inside a virtual element group: Setup adds the header icon and
 * description, and SetupItems adds one card per summarized reward item. Per-element callbacks
 * attach card events when an element's object is created and push stored amounts into the card on
 * each setup, so the values live in the element's CustomData rather than in the card. Card upgrade
 * clicks and rod clicks are raised again through lureUpgrade and rodClicked. Show hides the listed
 * objects and starts the reveal and close button animations.
 */
using Assets.Code.Gui.Tweens;
using Assets.Code.Model;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using Dallato;
using System;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class BoosterSummaryElement : MonoBehaviour
	{
		[SerializeField]
		private VirtualElementGroup virtualGroup;
		[SerializeField]
		private VirtualElementOrderedMoveInShowAnimation animation;
		[SerializeField]
		private BoosterSummaryCardElement cardPrefab;
		[SerializeField]
		private BoosterSummaryIconElement iconPrefab;
		[SerializeField]
		private BoosterSummaryDescriptionElement descriptionTextPrefab;
		[SerializeField]
		private VirtualPadding iconPadding;
		[SerializeField]
		private GameObject[] elementsToHide;
		[SerializeField]
		private TweenAnimation closeButtonAnimation;
		[SerializeField]
		private float topPaddingIfNoBoosterIcon = 1f;
		[SerializeField]
		private HorizontalPackVirtualElementLayout layout;

		private Vector3 initCloseButtonPosition;

		public event Action<LureModel> lureUpgrade;

		public event Action<RodModel> rodClicked;

		public void Setup(ClaimableRewardPartModel model)
		{
			// Without a large icon no header element is added; the layout's top padding is set
			// from topPaddingIfNoBoosterIcon instead.
			if (model.BoosterInfo.LargeIcon != null)
			{
				virtualGroup.AddWithSetupable<BoosterSummaryIconElement, ClaimableRewardPartModel>(iconPrefab, model, delegate(ClaimableRewardPartModel m, VirtualElement e)
				{
					e.GetSizeAlgorithm = virtualGroup.GetSizeFromInstanceWidthFromParent;
					e.Padding = iconPadding;
					// The header's move-in delta is the negated animation delta, so its move-in
					// offset is the reverse of the other elements'.
					e.CustomData[VirtualElementOrderedMoveInShowAnimation.DELTA_REPLACE_PARAMETER] = -animation.Delta;
				});
			}
			else
			{
				layout.LayoutPadding[Padding.TOP] = topPaddingIfNoBoosterIcon;
			}
			if (model.Description.IsSet)
			{
				virtualGroup.AddWithSetupable<BoosterSummaryDescriptionElement, ParametrizedTranslationModel>(descriptionTextPrefab, model.Description);
			}
		}

		public void SetupItems(ClaimableRewardPartModel model)
		{
			virtualGroup.AddWithSetupable<BoosterSummaryCardElement, ClaimableRewardItemModel>(cardPrefab, model.GetItemsToSummary(), delegate(ClaimableRewardItemModel m, VirtualElement e)
			{
				e.OnCreated.Add(delegate(VirtualElementGroup _g, VirtualElement _e, GameObject _go)
				{
					_go.GetComponent<BoosterSummaryCardElement>().upgradeClicked += delegate(LureModel lureModel)
					{
						DelegateHelper.Invoke(lureUpgrade, lureModel);
					};
				});
				e.OnCreated.Add(delegate(VirtualElementGroup _g, VirtualElement _e, GameObject _go)
				{
					_go.GetComponent<BoosterSummaryCardElement>().rodClicked += OnRodClicked;
				});
				if (m.Lure != null)
				{
					// The card shows the lure's current amount plus what this reward adds: a lure
					// holding 5 that gains 3 is stored as gainedAmount 3 and amount 8.
					e.CustomData["gainedAmount"] = model.GetGainedLureAmount(m.Lure);
					e.CustomData["amount"] = m.Lure.Amount + (int)e.CustomData["gainedAmount"];
					e.OnSetup.Add(delegate(VirtualElementGroup _g, VirtualElement _e, GameObject _go)
					{
						_go.GetComponent<BoosterSummaryCardElement>().SetupGainedAmount((int)_e.CustomData["gainedAmount"]);
					});
					e.OnSetup.Add(delegate(VirtualElementGroup _g, VirtualElement _e, GameObject _go)
					{
						_go.GetComponent<BoosterSummaryCardElement>().SetupAmount((int)_e.CustomData["amount"], true);
					});
				}
			});
			// Only this method notifies the group of list changes; Setup adds elements without
			// notifying.
			virtualGroup.NotifyElementListChanged();
		}

		public void Show()
		{
			UnityExtensionMethods.ForEach(elementsToHide, delegate(GameObject e)
			{
				e.SetActive(false);
			});
			animation.ReleaseAnimation();
			closeButtonAnimation.Run();
		}

		public void AnimateFusion(LureModel lureModel)
		{
			// Looks up the card by lure Id among the group's elements and triggers its fusion
			// animation.
			virtualGroup.FindVirtualElement((VirtualElement e) => IsLureElement(e, lureModel)).gameObject.GetComponent<BoosterSummaryCardElement>().AnimateFusion();
		}

		private bool IsLureElement(VirtualElement element, LureModel lureModel)
		{
			ClaimableRewardItemModel claimableRewardItemModel = element.Data as ClaimableRewardItemModel;
			return claimableRewardItemModel != null && claimableRewardItemModel.Lure != null && claimableRewardItemModel.Lure.Id == lureModel.Id;
		}

		private void OnRodClicked(RodModel rod)
		{
			if (this.rodClicked != null)
			{
				this.rodClicked(rod);
			}
		}
	}
}
