/*
 * Base window that shows event rewards in batches, one element per reward, up to the number of
 * element slots. Setup copies the list so the caller's list is never changed, fills the elements
 * and counts how many rewards are visible. Each click lowers that count and forwards the model
 * through rewardClicked. When AllBoostersOpen finds the count at zero, it drops the batch just
 * shown and fills the elements with the next rewards.
 */
namespace Assets.Code.View.Windows
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using Code.Gui;
	using Code.Gui.TemplatedInjectors;
	using Code.Utils;
	using Dallato;
	using System.Linq;
	using Code.View.Elements.Events;

	public abstract class EventClaimRewardWindow<TRewardModel, TElement, TElementInjector> : Window,
	Dallato.ISetupable<List<TRewardModel>>
		where TElement : EventClaimRewardElement<TRewardModel>, Dallato.ISetupable<TRewardModel>
		where TElementInjector : TemplatedInjector<TElement>
	{
		[SerializeField] private PackLayout elementsLayout;

		protected abstract List<TElementInjector> Elements { get; }

		public OrderedDelegate<TRewardModel> rewardClicked = new OrderedDelegate<TRewardModel>();
		private int visibleRewards = 0;
		private List<TRewardModel> modelsCopy;

		public override void OnCreated()
		{
			base.OnCreated();
			elementsLayout.gameObject.SetActive(true);
			Elements.ForEach(e => { e.Component.clicked += OnRewardClicked; });
		}

		public void Setup(List<TRewardModel> models)
		{
			modelsCopy = new List<TRewardModel>(models);
			Setup();
		}

		private void Setup()
		{
			// With 7 rewards and 3 elements, 3 are visible. After three clicks, AllBoostersOpen
			// removes 3, leaving 4, and shows the next 3.
			visibleRewards = Math.Min(modelsCopy.Count, Elements.Count);
			Helper.SetupElementsListWithModels(Elements, modelsCopy, t => t.Component as ISetupable<TRewardModel>);
			elementsLayout.Revalidate();
		}

		private void OnRewardClicked(TRewardModel model)
		{
			visibleRewards--;
			rewardClicked.Invoke(model);
		}

		internal void AllBoostersOpen()
		{
			// Returns without any change while any shown reward is still unclicked.
			if (visibleRewards != 0) return;
			modelsCopy.RemoveRange(0, Math.Min(modelsCopy.Count, Elements.Count));
			Setup();
		}
	}
}
