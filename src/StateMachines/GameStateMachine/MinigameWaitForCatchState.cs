using Assets.Code.Enums;
using Assets.Code.Model.Duels;
using Assets.Code.Model.Player;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The fishing minigame's start: waits for a fish to bite, with the equipment set up, in a duel or not
    /// (duel null). The minigame itself is not part of the project; the back button leaves.
    /// </summary>
    public class MinigameWaitForCatchState : GameState
    {
        public MinigameType Type { get; private set; }

        public DuelModel Duel { get; private set; }

        public EquipmentModel Equipment { get; private set; }

        public MinigameWaitForCatchState Setup(MinigameType type, DuelModel duel, EquipmentModel equipment)
        {
            Type = type;
            Duel = duel;
            Equipment = equipment;
            return this;
        }
    }
}
