using Assets.Code.StateMachines.CoreStateMachine;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// A state of the game's state machine, reaching the game and its managers through Game.
    /// </summary>
    public abstract class GameState : State
    {
        protected Game Game
        {
            get { return Game.Instance; }
        }
    }
}
