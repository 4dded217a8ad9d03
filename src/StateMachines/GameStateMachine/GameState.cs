using Assets.Code.Model.Content;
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

        /// <summary>
        /// The tag the state's log lines carry: its class name.
        /// </summary>
        protected string TAG
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// The game's content; null until the content model is available.
        /// </summary>
        protected ContentModel Content
        {
            get { return Game.content; }
        }
    }
}
