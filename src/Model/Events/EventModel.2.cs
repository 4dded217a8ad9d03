using System.Collections.Generic;

namespace Assets.Code.Model.Events
{
    /// <summary>
    /// An event made of intervals (days), each with its goals.
    /// </summary>
    public abstract class EventModel<TIntervalModel, TGoalModel> : EventModel
        where TIntervalModel : EventIntervalModel<TGoalModel>
        where TGoalModel : EventGoalModel
    {
        public abstract List<TIntervalModel> Intervals { get; }
    }
}
