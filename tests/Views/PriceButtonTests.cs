using Assets.Code.Enums;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Managers;
using Assets.Code.Model.Content.Price;
using Assets.Code.View.Elements;
using Dallato;
using Tests.Content;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Views
{
    public class PriceButtonTests
    {
        /// <summary>A price button injector bound to a prefab: the button, its price element, the price text and the two currency icons.</summary>
        private static PriceButtonInjector PriceButton(string translationId = null)
        {
            // The text and both icons are children of "price", and IconShown finds them by these
            // exact names.
            var prefab = new GameObject("price button");
            var button = prefab.AddComponent<PriceButton>();
            var price = new GameObject("price").AddComponent<PriceElement>();
            price.transform.SetParent(prefab.transform);
            var text = new GameObject("text").AddComponent<TextContent>();
            text.transform.SetParent(price.transform);
            var softCurrency = new GameObject("sc icon");
            softCurrency.transform.SetParent(price.transform);
            var hardCurrency = new GameObject("hc icon");
            hardCurrency.transform.SetParent(price.transform);
            // Inspector sets fields by name, so these must match PriceElement's and PriceButton's
            // field names.
            Inspector.Set(price, "priceText", text);
            Inspector.Set(price, "softCurrencyIcon", softCurrency);
            Inspector.Set(price, "hardCurrencyIcon", hardCurrency);
            Inspector.Set(button, "price", price);

            // The translation id goes to the injector's field of that name. Left null, no sentence
            // is set.
            return InjectedElementTests.Injector<PriceButtonInjector>(prefab, "translationId", translationId);
        }

        private static string Text(PriceButtonInjector injector)
        {
            return injector.Component.GetComponentInChildren<TextContent>(true).Text;
        }

        private static bool IconShown(PriceButtonInjector injector, string icon)
        {
            // Transform.Find returns null for a missing name, so renaming a child makes this throw
            // rather than return false.
            return injector.Component.transform.Find("price").Find(icon).gameObject.activeSelf;
        }

        [Fact]
        public void AnInAppPriceShowsTheStoresPriceOnceKnown()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                PaymentManager payments = session.Game.PaymentManager;
                var button = PriceButton();

                // Until the payment manager is initialized, the store price is unknown, so "?" is
                // shown with neither currency icon.
                button.Component.Setup(new InAppPriceModel(payments, "gems_small"));
                Assert.Equal("?", Text(button));
                Assert.False(IconShown(button, "sc icon") || IconShown(button, "hc icon"));

                // The button must take the store price by itself once known, with no second Setup.
                session.RunFramesUntil(() => payments.IsInitialized);
                Assert.Equal(payments.GetPrice("gems_small").LocalizedPrice, Text(button));
                Assert.NotEqual("?", Text(button));
            }
        }

        [Fact]
        public void ASoftCurrencyPriceShowsTheAmountWithItsIconInTheButtonsSentence()
        {
            var button = PriceButton("buy_for");
            // "{0}" takes the amount, so 150 shows as "Buy for 150".
            Assets.Code.Utils.Lockit.Setup("en", new System.Collections.Generic.Dictionary<string, string> { { "buy_for", "Buy for {0}" } });

            button.Component.Setup(new SinglePriceContentModel(ResourceType.SOFT_CURRENCY, 150));

            Assert.Equal("Buy for 150", Text(button));
            Assert.True(IconShown(button, "sc icon"));
            Assert.False(IconShown(button, "hc icon"));

            // Lockit is static, so an empty setup is put back for the tests after.
            Assets.Code.Utils.Lockit.Setup("", new System.Collections.Generic.Dictionary<string, string>());
            Engine.Shutdown();
        }
    }
}
