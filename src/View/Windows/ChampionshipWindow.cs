using Assets.Code.Gui;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The championships the player takes part in.
	/// </summary>
	public class ChampionshipWindow : Window
	{
	}
}
