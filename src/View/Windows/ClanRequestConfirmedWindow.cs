using Assets.Code.Gui;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Tells that the player's request to join a clan was accepted, naming the clan.
	/// </summary>
	public class ClanRequestConfirmedWindow : Window, ISetupable<string>
	{
		public void Setup(string clanName)
		{
		}
	}
}
