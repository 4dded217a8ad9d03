using Assets.Code.Gui.Events.Dispatcher.Priorities;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.View.Elements.Events.ClanEvents;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    public class ClanEventWindowState : EventWindowState<ClanEventWindow, ClanEventModel, ClanEventIntervalModel, ClanEventGoalModel>
    {
        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();
            // The ranking state gets both the goal model and the clicked element.
            Dispatcher.RegisterEvent<ClanEventGoalModel, ClanEventGoalElement>(window.goalRankingClicked, (model, element) =>
            {
                ChangeState<ClanEventGoalRankingWindowState>().Setup(model, element);
            }, Priority.Normal);

            Dispatcher.RegisterEvent<ClanEventModel>(window.rewardsClicked, model => ChangeState<ClanEventRewardsWindowState>().Setup(model), Priority.Normal);
            Dispatcher.RegisterEvent<ClanEventModel>(window.allRewardsClicked, model => ChangeState<ClanEventAllRewardsWindowState>().Setup(model), Priority.Normal);

            // The clicked clan model is ignored, and the clan window opens through
            // ClanWindowState.Open.
            Dispatcher.RegisterEvent<ClanModel>(window.clanInfoClicked, model => ClanWindowState.Open(), Priority.Normal);
        }
    }
}
