using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.Gui;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Shows the rewards of a clan event's current interval.
	/// </summary>
	public class ClanEventRewardsWindow : Window, ISetupable<ClanEventModel>
	{
		public void Setup(ClanEventModel clanEvent)
		{
		}
	}
}
