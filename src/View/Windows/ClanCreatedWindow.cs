using Assets.Code.Model.Clans;
using Assets.Code.Gui;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Shows the clan the player has just created.
	/// </summary>
	public class ClanCreatedWindow : Window, ISetupable<ClanModel>
	{
		public void Setup(ClanModel clan)
		{
		}
	}
}
