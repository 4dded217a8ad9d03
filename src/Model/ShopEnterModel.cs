using Assets.Code.Model.Player;

namespace Assets.Code.Model
{
    /// <summary>
    /// Where the player enters the shop from.
    /// </summary>
    public class ShopEnterModel
    {
        public static readonly ShopEnterModel FromHC = new ShopEnterModel("hc");
        public static readonly ShopEnterModel FromSC = new ShopEnterModel("sc");
        public static readonly ShopEnterModel FromMainscreenButton = new ShopEnterModel("mainscreen_button");
        public static readonly ShopEnterModel FromEventGoal = new ShopEnterModel("event_goal");

        /// <summary>
        /// Entries made because the player lacked resources for something.
        /// </summary>
        public static class FromResourceDeficiency
        {
            public static readonly ShopEnterModel ToInstantOpenTimedBooster = new ShopEnterModel("deficiency_instant_open_timed_booster");
            public static readonly ShopEnterModel ToBuyShopItem = new ShopEnterModel("deficiency_buy_shop_item");
        }

        /// <summary>
        /// Private, so the only sources are the fixed instances above and FromBuffIcon.
        /// </summary>
        private ShopEnterModel(string source)
        {
            Source = source;
        }

        /// <summary>
        /// Every buff gives the same "buff_icon" source; the buff itself is not read.
        /// </summary>
        public static ShopEnterModel FromBuffIcon(BuffModel buff)
        {
            return new ShopEnterModel("buff_icon");
        }

        /// <summary>
        /// No equality is defined here, so instances compare by reference.
        /// </summary>
        public string Source { get; }
    }
}
