// Stand-in for the Unity engine (Unity IAP, UnityEngine.Purchasing.Extension): part of a billing stand-in that
// answers unpaid. Modules configure the builder; no module here brings a store that takes payment.
namespace UnityEngine.Purchasing.Extension
{
    public interface IStoreConfiguration
    {
    }

    public interface IPurchasingBinder
    {
        void RegisterConfiguration<T>(T instance) where T : IStoreConfiguration;
    }

    public interface IPurchasingModule
    {
        void Configure(IPurchasingBinder binder);
    }
}
