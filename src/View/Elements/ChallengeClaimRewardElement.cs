/*
 * Raises the injected button's clicks again through clicked, which starts as an empty delegate;
 * OnClick can also be called directly.
 */
using Assets.Code.Gui;
using System;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class ChallengeClaimRewardElement : MonoBehaviour
	{
		public Action clicked = delegate
		{
		};
		[SerializeField]
		private ButtonInjector button;

		private void Start()
		{
			button.clicked += OnClick;
		}

		public void OnClick()
		{
			clicked();
		}
	}
}
