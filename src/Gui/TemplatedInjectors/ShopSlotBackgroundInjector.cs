using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides ShopSlotBackground component by TemplatedInjector.
	/// Should be bound with ShopSlotBackground's prefab.
	/// </summary>
	internal class ShopSlotBackgroundInjector : TemplatedInjector<ShopSlotBackground>
	{
	}
}
