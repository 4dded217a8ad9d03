using Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides PerkInRealTimePanel component by TemplatedInjector.
	/// Should be bound with PerkInRealTimePanel's prefab.
	/// </summary>
	internal class PerkInRealTimePanelInjector : TemplatedInjector<PerkInRealTimePanel>
	{
	}
}
