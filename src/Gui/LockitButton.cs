namespace Assets.Code.Gui
{
	/// <summary>
	/// A button whose label is a translated text.
	/// </summary>
	public class LockitButton : Button
	{
	}
}
