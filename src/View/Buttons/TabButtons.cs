namespace Assets.Code.View.Buttons
{
	/// <summary>
	/// The radio buttons of the tabs of a window.
	/// </summary>
	public class TabButtons : RadioButtons
	{
	}
}
