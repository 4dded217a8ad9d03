using System.Collections.Generic;

using Assets.Code.Model.Proto;

using UnityEngine.Purchasing.Extension;

namespace Assets.Code.Purchasing {
	/// <summary>
	/// Purchasing module of the web build's store, whose products the server lists in the profile
	/// reply. That store exists only in the browser player; on other platforms the module adds
	/// nothing and the standard module's store serves.
	/// </summary>
	public class BRARIMEXPurchasingModule : IPurchasingModule {

		public List<FacebookStoreProductInfo> products;

		public void Configure(IPurchasingBinder binder) {
		}
	}
}
