/*
 * Hosts a virtual list of event entries and exposes their clicks through one clicked delegate. An
 * arrow shows only when there are events, and ShowNotification asks each created entry to play its
 * status-change animation.
 */
using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Model.Events;
using Assets.Code.Utils;
using UnityEngine;
using Dallato;
using Assets.Code.Gui.StateSwitches;

namespace Assets.Code.View.Elements.Events
{ 
    public class EventSimpleElementPanel : MonoBehaviour
    {
        [SerializeField]
        private Dallato.VirtualElementGroup virtualGroup;
        [SerializeField]
        private EventSimpleElement shortEventSimpleElement;
        [SerializeField]
        private ToggleStateSwitch arrowStateSwitch;

        public OrderedDelegate<EventModel> clicked = new OrderedDelegate<EventModel>();

        public void Setup(List<EventModel> model)
        {
            this.virtualGroup.elements.Clear();
            // The init hook links each entry's clicked to the panel's clicked, so panel
            // subscribers receive the EventModel of the entry that was clicked.
            this.virtualGroup.AddWithSetupableAndInit<EventSimpleElement, EventModel>(this.shortEventSimpleElement, model, element => element.clicked += this.clicked);
            this.virtualGroup.NotifyElementListChanged();
            // An empty list turns the arrow off, and any entry turns it on.
            arrowStateSwitch.Switch(model.Count > 0);
        }

        public void ShowNotification()
        {
            // Only entries the virtual group has actually created are notified.
            this.virtualGroup.CreatedElements.ForEach(e => e.gameObject.GetComponent<EventSimpleElement>().CheckStatusChange());
        }
    }
}
