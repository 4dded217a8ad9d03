// Stand-in for the Unity engine (Unity IAP: StandardPurchasingModule, IGooglePlayConfiguration): part of a billing
// stand-in that answers unpaid. The standard module binds the Google Play configuration; its key is handed over and
// not used, since the stand-in checks no signatures.
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public interface IGooglePlayConfiguration : IStoreConfiguration
    {
        void SetPublicKey(string key);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        private static StandardPurchasingModule instance;

        public static StandardPurchasingModule Instance()
        {
            return instance ?? (instance = new StandardPurchasingModule());
        }

        public void Configure(IPurchasingBinder binder)
        {
            binder.RegisterConfiguration<IGooglePlayConfiguration>(new GooglePlayConfiguration());
        }

        private class GooglePlayConfiguration : IGooglePlayConfiguration
        {
            public void SetPublicKey(string key)
            {
            }
        }
    }
}
