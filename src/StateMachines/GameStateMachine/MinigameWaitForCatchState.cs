using Assets.Code.Enums;
using Assets.Code.Model.Duels;
using Assets.Code.Model.Player;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The fishing minigame's start: waits for a fish to bite, in a duel or not (duel null). The minigame itself
    /// is not part of the project, so nothing reads what Setup is given.
    /// </summary>
    public class MinigameWaitForCatchState : GameState
    {
        public MinigameWaitForCatchState Setup(MinigameType type, DuelModel duel, EquipmentModel equipment)
        {
            return this;
        }
    }
}
