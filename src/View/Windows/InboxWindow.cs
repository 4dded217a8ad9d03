using Assets.Code.Gui;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The player's inbox messages.
	/// </summary>
	public class InboxWindow : Window
	{
	}
}
