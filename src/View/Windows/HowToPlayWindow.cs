using Assets.Code.Gui;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// How to play the game.
	/// </summary>
	public class HowToPlayWindow : Window
	{
	}
}
