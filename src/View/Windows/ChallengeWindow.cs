using Assets.Code.Gui;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The challenges and their status.
	/// </summary>
	public class ChallengeWindow : Window
	{
	}
}
