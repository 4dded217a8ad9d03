namespace Assets.Code.Gui
{
	/// <summary>
	/// Dynamic radio buttons made of plain buttons.
	/// </summary>
	public class DynamicRadioButtons : DynamicRadioButtons<Button, ButtonInjector>
	{
	}
}
