namespace Assets.Code.Gui.StateSwitches
{
	/// <summary>
	/// Whether the duel main screen's fuse button shows (the equipped lure can be upgraded): a toggle.
	/// </summary>
	public class ContestMainscreenFuseButtonStateSwitch : ToggleStateSwitch
	{
	}
}
