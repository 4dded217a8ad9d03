using Assets.Code.Model;
using Assets.Code.View.Elements;
using Dallato;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides ShopItemSlot component by TemplatedInjector.
	/// Should be bound with ShopItemSlot's prefab.
	/// </summary>
	public class ShopItemSlotInjector : TemplatedInjector<ShopItemSlot>, ISetupable<IShopItem>
	{
		public void Setup(IShopItem shopItem)
		{
			// Setup passes straight through to the slot, creating the instance on first use.
			this.Component.Setup(shopItem);
		}
	}
}
