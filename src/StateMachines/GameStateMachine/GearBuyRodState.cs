using Assets.Code.Model;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// A booster that holds a given rod card, tapped in a window, offered as buying the rod.
    /// </summary>
    public class GearBuyRodState : WindowState<GearBuyRodState, GearBuyRodWindow, BoosterPopupModel>
    {
    }
}
