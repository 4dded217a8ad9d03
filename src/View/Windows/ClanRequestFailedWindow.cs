using Assets.Code.Gui;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Tells that a request to a clan failed: the clan's name and the translated reason.
	/// </summary>
	public class ClanRequestFailedWindow : Window, ISetupable<string, string>
	{
		public string ClanName { get; private set; }

		public string Reason { get; private set; }

		public void Setup(string clanName, string reason)
		{
			ClanName = clanName;
			Reason = reason;
		}
	}
}
