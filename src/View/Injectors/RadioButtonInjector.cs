using Assets.Code.Gui;

namespace Assets.Code.View.Injectors
{
	/// <summary>
	/// Injector of a button of a radio group.
	/// </summary>
	public class RadioButtonInjector : TemplatedButtonInjector<Button>
	{
	}
}
