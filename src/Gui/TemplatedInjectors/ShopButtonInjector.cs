using UnityEngine;
using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides ShopButton component by TemplatedInjector.
	/// Should be bound with ShopButton's prefab.
	/// </summary>
	public class ShopButtonInjector : TemplatedInjector<ShopButton>
	{
	}
}
