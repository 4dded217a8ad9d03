using Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides MainscreenAdPanel component by TemplatedInjector.
	/// Should be bound with MainscreenAdPanel's prefab.
	/// </summary>
	public class MainscreenAdPanelInjector : TemplatedInjector<MainscreenAdPanel>
	{
	}
}
