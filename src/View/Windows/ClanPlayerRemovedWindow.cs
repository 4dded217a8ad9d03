using Assets.Code.Gui;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Tells the player that they were removed from a clan, naming the clan.
	/// </summary>
	public class ClanPlayerRemovedWindow : Window, ISetupable<string>
	{
		public void Setup(string clanName)
		{
		}
	}
}
