using Assets.Code.Managers.InAppPurchase.Enums;

using UnityEngine;

namespace Assets.Code.Managers.InAppPurchase.Unity {
	public static class UnityInAppPurchaseManagerFactory {

		/// <summary>
		/// Adds the manager to the game object. Packs are priced for Cafe Bazaar only (the one store
		/// in content), so it sells through that store whatever the platform.
		/// </summary>
		public static InAppPurchaseManager CreateInAppPurchaseManager(GameObject gameObject, string publicKey) {
			UnityInAppPurchaseManager manager = gameObject.AddComponent<UnityInAppPurchaseManager>();
			manager.Setup(Store.CAFE_BAZAAR, publicKey);
			return manager;
		}
	}
}
