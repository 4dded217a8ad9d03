using Assets.Code.Enums;
using Assets.Code.Model.Content.Price;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
    /// <summary>
    /// Shows a price: an amount of soft or hard currency with that currency's icon, or an in-app
    /// price as the store writes it (without icon), followed as it arrives from the store. With a
    /// translation id the price is put into that sentence at {0}.
    /// </summary>
    public class PriceElement : MonoBehaviour
    {
        [SerializeField] private TextContent priceText;
        [SerializeField] private GameObject softCurrencyIcon;
        [SerializeField] private GameObject hardCurrencyIcon;

        private InAppPriceModel inAppPrice;

        public string TranslationId { private get; set; }

        public void Setup(SinglePriceContentModel price)
        {
            StopFollowingInAppPrice();
            ShowIcons(price.ResourceType == ResourceType.SOFT_CURRENCY, price.ResourceType == ResourceType.HARD_CURRENCY);
            ShowPrice(price.Price.ToString());
        }

        public void Setup(InAppPriceModel price)
        {
            StopFollowingInAppPrice();
            inAppPrice = price;
            inAppPrice.update += OnInAppPriceUpdated;
            ShowIcons(false, false);
            ShowPrice(price.LocalizedPrice);
        }

        private void OnInAppPriceUpdated()
        {
            ShowPrice(inAppPrice.LocalizedPrice);
        }

        private void StopFollowingInAppPrice()
        {
            if (inAppPrice != null)
            {
                inAppPrice.update -= OnInAppPriceUpdated;
                inAppPrice = null;
            }
        }

        private void OnDestroy()
        {
            StopFollowingInAppPrice();
        }

        private void ShowIcons(bool softCurrency, bool hardCurrency)
        {
            softCurrencyIcon.SetActive(softCurrency);
            hardCurrencyIcon.SetActive(hardCurrency);
        }

        private void ShowPrice(string price)
        {
            priceText.Text = string.IsNullOrEmpty(TranslationId) ? price : Lockit.GetLockit(TranslationId, price);
        }
    }
}
