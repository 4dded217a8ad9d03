using System.Collections.Generic;
using Assets.Code.Model.Events;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The events the player can take part in, from the main screen's event button.
    /// </summary>
    public class ShortEventHubState : WindowState<ShortEventHubState, ShortEventHubWindow, List<EventModel>>
    {
    }
}
