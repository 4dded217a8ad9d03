using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The championships.
    /// </summary>
    public class ChampionshipWindowState : WindowState<ChampionshipWindowState, ChampionshipWindow>
    {
    }
}
