using Assets.Code.Gui;

namespace Assets.Code.View.Injectors
{
	/// <summary>
	/// Injector class. Provides Button component by TemplatedInjector.
	/// </summary>
	public class ButtonInjector : TemplatedButtonInjector<Button>
	{
	}
}
