using Assets.Code.Model.Player;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The gear window, opened on a fishery.
    /// </summary>
    public class GearWindowState : AdvancedWindowState<GearWindowState, GearWindow, GearWindowState.Model, FisheryModel>
    {
        public class Model
        {
            public FisheryModel InitialFishery;
        }

        /// <summary>
        /// The window needs only the fishery; the state model just wraps it.
        /// </summary>
        protected override FisheryModel ConvertStateModelToWindowModel(Model stateModel)
        {
            return stateModel.InitialFishery;
        }
    }
}
