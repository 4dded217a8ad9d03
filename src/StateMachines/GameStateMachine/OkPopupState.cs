/*
 * Concrete OK popup state that binds AbstractOkPopupState to the OkPopup view and inherits all of
 * its behaviour.
 */
using Assets.Code.StateMachines.Animations;
using Assets.Code.Utils;
using Assets.Code.Utils.Logging;
using Assets.Code.View.Popups;
using Assets.Code.View.Windows;
using UnityEngine;

namespace Assets.Code.StateMachines.GameStateMachine
{
    public class OkPopupState : AbstractOkPopupState<OkPopup>
    {
    }
}
