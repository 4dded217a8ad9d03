using Assets.Code.View.Injectors;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides TabButtonWithNotification component by TemplatedInjector.
	/// Should be bound with TabButtonWithNotification's prefab.
	/// </summary>
	public class TabButtonWithNotificationInjector : TemplatedButtonInjector<TabButtonWithNotification>
	{
	}
}
