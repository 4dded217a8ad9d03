namespace Assets.Code.Gui.StateSwitches
{
	/// <summary>
	/// The top bar of a finished contest: a win, a loss or a draw, switched as the middle ring is.
	/// </summary>
	public class ContestEndTopBarStateSwitch : ContestMiddleRingStateSwitch
	{
	}
}
