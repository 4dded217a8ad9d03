using Assets.Code.View.Elements;
using Assets.Code.View.Injectors;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides TimeButton component by TemplatedInjector.
	/// Should be bound with TimeButton's prefab.
	/// </summary>
	public class TimeButtonInjector : TemplatedButtonInjector<TimeButton>
	{
	}
}
