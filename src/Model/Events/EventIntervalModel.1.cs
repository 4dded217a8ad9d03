using System.Collections.Generic;

namespace Assets.Code.Model.Events
{
    public abstract class EventIntervalModel<TGoalModel> : EventIntervalModel
        where TGoalModel : EventGoalModel
    {
        /// <summary>
        /// Each subclass fixes the goal model type, so callers get typed goals.
        /// </summary>
        public abstract List<TGoalModel> Goals { get; }
    }
}
