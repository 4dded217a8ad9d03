// Stand-in for the Unity engine (Unity IAP: Product, ProductDefinition, ProductMetadata, ProductType,
// ProductCollection): part of a billing stand-in that answers unpaid. Products carry no localized data: the price
// string, title and currency are empty and the price is 0.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id)
        {
            this.id = id;
        }

        public string id { get; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; } = "";
        public string localizedTitle { get; } = "";
        public string isoCurrencyCode { get; } = "";
        public decimal localizedPrice { get; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
            metadata = new ProductMetadata();
        }

        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }

        /// <summary>Set only by a purchase that was paid; the stand-in pays none unless a test asks it to.</summary>
        public string transactionID { get; internal set; }
        public string receipt { get; internal set; }
    }

    public class ProductCollection
    {
        private readonly Dictionary<string, Product> byId = new Dictionary<string, Product>();

        internal ProductCollection(IEnumerable<Product> products)
        {
            foreach (var product in products)
                byId[product.definition.id] = product;
        }

        /// <summary>The product with the id, or null.</summary>
        public Product WithID(string id)
        {
            Product product;
            byId.TryGetValue(id, out product);
            return product;
        }
    }
}
