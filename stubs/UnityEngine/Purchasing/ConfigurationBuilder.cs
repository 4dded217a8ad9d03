// Stand-in for the Unity engine (Unity IAP: ConfigurationBuilder): part of a billing stand-in that answers unpaid.
// The builder collects the products to register and the configurations that the modules bind.
using System;
using System.Collections.Generic;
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
            products.Add(new ProductDefinition(id, type));
            return this;
        }

        /// <summary>The configuration of type T that a module bound; throws when none did, as Unity IAP does.</summary>
        public T Configure<T>() where T : IStoreConfiguration
        {
            foreach (var configuration in configurations)
                if (configuration is T found)
                    return found;
            throw new ArgumentException("No binding for configuration type " + typeof(T));
        }

        void IPurchasingBinder.RegisterConfiguration<T>(T instance)
        {
            configurations.Add(instance);
        }
    }
}
