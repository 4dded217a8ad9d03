using Assets.Code.Gui;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A button shown with a time.
	/// </summary>
	public class TimeButton : Button
	{
	}
}
