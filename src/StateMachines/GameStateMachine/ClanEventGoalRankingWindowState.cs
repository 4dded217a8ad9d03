using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.View.Elements.Events.ClanEvents;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    public class ClanEventGoalRankingWindowState : WindowState<ClanEventGoalRankingWindowState, ClanEventGoalRankingWindow, ClanEventGoalModel, ClanEventGoalElement>
    {
        /// <summary>
        /// The native back button closes the window directly instead of using the base back
        /// handling.
        /// </summary>
        public override void OnNativeBackButtonClicked()
        {
            window.Close();
        }
    }
}
