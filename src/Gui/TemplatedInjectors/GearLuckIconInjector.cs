using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides GearLuckIcon component by TemplatedInjector.
	/// Should be bound with GearLuckIcon's prefab.
	/// </summary>
	internal class GearLuckIconInjector : TemplatedInjector<GearLuckIcon>
	{
	}
}
