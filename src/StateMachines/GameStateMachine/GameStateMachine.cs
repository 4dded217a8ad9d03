using Assets.Code.StateMachines.CoreStateMachine;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The game's state machine, on the game object: the game enters LoginState at the start and each state
    /// goes on from there.
    /// </summary>
    public class GameStateMachine : StateMachine
    {
    }
}
