using Assets.Code.Gui;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.View.Elements.Events.ClanEvents;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The ranking of a clan event goal, opened from the goal's element.
	/// </summary>
	public class ClanEventGoalRankingWindow : Window, ISetupable<ClanEventGoalModel, ClanEventGoalElement>
	{
		public void Setup(ClanEventGoalModel goal, ClanEventGoalElement goalElement)
		{
		}

		/// <summary>
		/// Closes the window as its close button does.
		/// </summary>
		public void Close()
		{
			OnCloseButtonClicked();
		}
	}
}
