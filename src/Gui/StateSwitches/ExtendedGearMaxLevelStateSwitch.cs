namespace Assets.Code.Gui.StateSwitches
{
	/// <summary>
	/// Whether an extended gear is at its last level: a toggle.
	/// </summary>
	public class ExtendedGearMaxLevelStateSwitch : ToggleStateSwitch
	{
	}
}
