using Assets.Code.Gui;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Tells that a request to a clan failed: the clan's name and the translated reason.
	/// </summary>
	public class ClanRequestFailedWindow : Window, ISetupable<string, string>
	{
		public void Setup(string clanName, string reason)
		{
		}
	}
}
