namespace Assets.Code.Gui
{
	/// <summary>
	/// A tab button that also shows a notification.
	/// </summary>
	public class TabButtonWithNotification : Button
	{
	}
}
