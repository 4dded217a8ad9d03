using Assets.Code.Model.ClaimableRewards;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The reward of the story quest finished, shown from the main screen once the player is back there.
    /// </summary>
    public class StoryQuestRewardState : WindowState<StoryQuestRewardState, StoryQuestRewardWindow, ClaimableRewardModel>
    {
    }
}
