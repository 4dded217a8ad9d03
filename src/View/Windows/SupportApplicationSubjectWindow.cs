using Assets.Code.Gui;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The subjects to choose from before writing to support.
	/// </summary>
	public class SupportApplicationSubjectWindow : Window
	{
	}
}
