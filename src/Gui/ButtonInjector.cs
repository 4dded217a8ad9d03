using Assets.Code.View.Injectors;

namespace Assets.Code.Gui
{
	/// <summary>
	/// Injector class. Provides Button component by TemplatedInjector.
	/// </summary>
	public class ButtonInjector : TemplatedButtonInjector<Button>
	{
	}
}
