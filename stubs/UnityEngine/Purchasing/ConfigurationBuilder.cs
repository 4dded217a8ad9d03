// Stand-in for the Unity engine (Unity IAP: ConfigurationBuilder): part of a billing stand-in that answers unpaid.
// The builder collects the products to register and the configurations that the modules bind.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public class ConfigurationBuilder : IPurchasingBinder
    {
        private readonly List<IStoreConfiguration> configurations = new List<IStoreConfiguration>();

        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        private ConfigurationBuilder()
        {
        }

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            var builder = new ConfigurationBuilder();
            first.Configure(builder);
            foreach (var module in rest)
                module.Configure(builder);
            return builder;
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id));
            return this;
        }

        /// <summary>The configuration of type T that a module bound.</summary>
        public T Configure<T>() where T : IStoreConfiguration => configurations.OfType<T>().First();

        void IPurchasingBinder.RegisterConfiguration<T>(T instance)
        {
            configurations.Add(instance);
        }
    }
}
