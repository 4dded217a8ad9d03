namespace Assets.Code.Gui.StateSwitches
{
	/// <summary>
	/// Whether a tutorial hint shows: a toggle.
	/// </summary>
	public class ShowTutorialStateSwitch : ToggleStateSwitch
	{
	}
}
