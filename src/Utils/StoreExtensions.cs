using System;
using Assets.Code.Managers.InAppPurchase.Enums;
using Assets.Code.Model.Proto;

namespace Assets.Code.Utils {
    public static class StoreExtensions {
        /// <summary>
        /// Only CAFE_BAZAAR maps, in both directions; any other value throws
        /// ArgumentOutOfRangeException naming the argument and value.
        /// </summary>
        public static Store ToContentModel(this StoreEnumProto store) {
            switch (store) {
                case StoreEnumProto.CAFE_BAZAAR:
                    return Store.CAFE_BAZAAR;
                default:
                    throw new ArgumentOutOfRangeException("store", store, null);
            }
        }

        /// <summary>
        /// This overload has the same name as the one above; the type it extends tells the two
        /// apart.
        /// </summary>
        public static StoreEnumProto ToContentModel(this Store store) {
            switch (store) {
                case Store.CAFE_BAZAAR:
                    return StoreEnumProto.CAFE_BAZAAR;
                default:
                    throw new ArgumentOutOfRangeException("store", store, null);
            }
        }
    }
}
