using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.Gui;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Shows every reward of a clan event.
	/// </summary>
	public class ClanEventAllRewardsWindow : Window, ISetupable<ClanEventModel>
	{
		public void Setup(ClanEventModel clanEvent)
		{
		}
	}
}
