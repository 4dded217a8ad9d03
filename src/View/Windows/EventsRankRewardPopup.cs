/*
 * Popup listing ranking rewards in a virtual element group. Setup adds the fixed top objects
 * first, then one prefab-built element per reward model, and notifies the group of the change.
 * Just before the show animation starts, the ordered move-out animation of the elements is forced.
 */
using System.Collections.Generic;
using Assets.Code.StateMachines.Animations;
using Assets.Code.View.Elements.Events.ShortEvents;
using Dallato;
using Assets.Code.Gui;
using Assets.Code.Model.Events.ShortEvents;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	public class EventsRankRewardPopup : Window, ISetupable<List<ShortEventRankingRewardModel>>
	{
		[SerializeField] private VirtualElementGroup virtualGroup;
		[SerializeField] private ShortEventRankingRewardElement elementPrefab;
		[SerializeField] private List<GameObject> topElements;
		[SerializeField] private VirtualElementOrderedMoveOutShowAnimation moveOutShowAnimation;

		public void Setup(List<ShortEventRankingRewardModel> model)
		{
			virtualGroup.AddOriginalObjects(topElements);
			virtualGroup.AddWithSetupable(elementPrefab, model);
			virtualGroup.NotifyElementListChanged();
		}

		public override void BeforeAnimation(AnimationType type)
		{
			base.BeforeAnimation(type);
			if (type == AnimationType.OnShow)
				moveOutShowAnimation.ForceAnimation();
		}
	}
}
