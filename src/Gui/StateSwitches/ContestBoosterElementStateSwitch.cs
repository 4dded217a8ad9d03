namespace Assets.Code.Gui.StateSwitches
{
	/// <summary>
	/// Whether a duel booster is active: a toggle.
	/// </summary>
	public class ContestBoosterElementStateSwitch : ToggleStateSwitch
	{
	}
}
