namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides PackElement component by TemplatedInjector.
	/// Should be bound with PackElement's prefab.
	/// </summary>
	public class IconPackElementInjector : TemplatedInjector<PackElement>
	{
	}
}
