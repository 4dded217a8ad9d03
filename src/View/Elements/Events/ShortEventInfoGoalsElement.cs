/*
 * Binds the generic goals panel to short-event models and gives it the serialized short-event goal
 * element as the prefab for its pooled goal entries.
 */
using Assets.Code.Model.Events.ShortEvents;
using UnityEngine;
using Dallato;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.View.Elements.Events.ShortEvents;
namespace Assets.Code.View.Elements.Events
{
    public class ShortEventInfoGoalsElement : EventInfoGoalsElement<ShortEventModel, ShortEventIntervalModel, ShortEventGoalModel>
    {
        [SerializeField]
        private ShortEventGoalElement elementPrefab;

        protected override EventGoalElement<ShortEventGoalModel> ElementPrefab
        {
            get { return elementPrefab; }
        }
    }
}
