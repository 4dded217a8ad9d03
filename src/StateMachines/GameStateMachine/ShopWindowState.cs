using Assets.Code.Enums;
using Assets.Code.Model;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The shop, opened on a category and from a place (the enter model, which nothing here reads); entering it
    /// sees the local shop offers.
    /// </summary>
    public class ShopWindowState : WindowState<ShopWindowState, ShopWindow>
    {
        protected override void OnStartState()
        {
            base.OnStartState();
            Game.LocalShopOffersManager.MarkSeen();
        }

        public ShopWindowState ShowCategory(ShopItemType category)
        {
            window.ShowCategory(category);
            return this;
        }

        public ShopWindowState SetupEnterModel(ShopEnterModel enterModel)
        {
            return this;
        }
    }
}
