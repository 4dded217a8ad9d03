/*
 * Copies one price entry of an in-app pack from its message: a currency code, an id and an integer
 * price.
 */
using Assets.Code.Model.Proto.Content;


namespace Assets.Code.Model.Content
{
    public class InAppPurchasePackPriceContentModel
    {
        public string CurrencyCode { get; }

        public string Id { get; }

        public int Price { get; }

        public InAppPurchasePackPriceContentModel(InAppPurchasePackPriceMsg msg)
        {
            CurrencyCode = msg.currencyCode;
            Id = msg.id;
            Price = msg.price;
        }
    }
}
