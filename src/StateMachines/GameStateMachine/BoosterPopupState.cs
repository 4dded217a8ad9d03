using Assets.Code.Model;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// A booster tapped in a window, shown in a popup over it.
    /// </summary>
    public class BoosterPopupState : WindowState<BoosterPopupState, BoosterPopup, BoosterPopupModel>
    {
    }
}
