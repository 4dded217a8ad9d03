/*
 * Shows a buyable challenge bundle's price and reward contents, and hides itself when the bundle
 * is null or cannot be bought. Both buttons raise buyClicked.
 */
using UnityEngine;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model;
using Assets.Code.Model.Content.Reward;
using Dallato;
using System.Collections.Generic;
using System;


namespace Assets.Code.View.Elements
{
	public class ChallengeBundleElement : MonoBehaviour
	{
		/// <summary>
		/// Starts with an empty delegate, so invoking it needs no null check while no one has
		/// subscribed.
		/// </summary>
		public Action buyClicked = delegate { };
		[SerializeField]
		private PriceButtonInjector priceButtonInjector;
		[SerializeField]
		private PackElement[] packElements;
		[SerializeField]
		private PackLayout packLayout;
		[SerializeField]
		private Button buyButton;

		private void Awake()
		{
			priceButtonInjector.clicked += OnBuyButtonClicked;
			buyButton.clicked += OnBuyButtonClicked;
		}

		public void Setup(ShopBundleModel item)
		{
			gameObject.SetActive(IsAvailable(item));
			if (IsAvailable(item))
			{
				SetupButton(item);
				SetupPackElements(item.Reward);
			}
		}

		private bool IsAvailable(ShopBundleModel model)
		{
			return model != null && model.CanBeBought;
		}

		private void SetupButton(ShopBundleModel item)
		{
			// In-app bundles show their store price; others show their default price.
			if (item.UseInAppPrice)
			{
				priceButtonInjector.Component.Setup(item.InAppPrice);
			}
			else
			{
				priceButtonInjector.Component.Setup(item.Price.DefaultPrice);
			}
		}

		private void SetupPackElements(RewardContentModel reward)
		{
			List<PackAmountElementContentModel> packElementModels = reward.CurrentPack.PackElementModels;
			for (int i = 0; i < packElements.Length; i++)
			{
				// Slots beyond the model count are hidden and models beyond the slot count are
				// dropped: 4 slots with 2 models set slots 0 and 1 and hide slots 2 and 3.
				packElements[i].gameObject.SetActive(packElementModels.Count > i);
				if (packElementModels.Count > i)
				{
					packElements[i].Setup(packElementModels[i]);
				}
			}
			packLayout.Revalidate();
		}

		private void OnBuyButtonClicked()
		{
			buyClicked();
		}

		private void OnBuyButtonClicked(Button button)
		{
			buyClicked();
		}
	}
}
