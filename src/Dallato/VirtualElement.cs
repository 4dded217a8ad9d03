using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// One entry of a virtual element group: the prefab that shows it and the data it shows. The
    /// group makes an object for it only while the entry is in view.
    /// </summary>
    public class VirtualElement
    {
        public VirtualElement(VirtualElementGroup group, GameObject prefab)
        {
            Group = group;
            Prefab = prefab;
            CustomData = new Dictionary<string, object>();
        }

        public VirtualElementGroup Group { get; private set; }

        public GameObject Prefab { get; private set; }

        public object Data { get; set; }

        /// <summary>
        /// Tags and values that the group's listeners attach to the entry.
        /// </summary>
        public Dictionary<string, object> CustomData { get; private set; }

        /// <summary>
        /// Told when the group makes the entry's object, before the data is shown on it.
        /// </summary>
        public OrderedDelegate<VirtualElementGroup, VirtualElement, GameObject> OnCreated = new OrderedDelegate<VirtualElementGroup, VirtualElement, GameObject>();

        /// <summary>
        /// Told when the data has been shown on the entry's object.
        /// </summary>
        public OrderedDelegate<VirtualElementGroup, VirtualElement, GameObject> OnSetup = new OrderedDelegate<VirtualElementGroup, VirtualElement, GameObject>();

        /// <summary>
        /// Shows the data on an object made from the prefab.
        /// </summary>
        internal Action<GameObject> setup;

        /// <summary>
        /// The size of the prefab's widget.
        /// </summary>
        internal Vector2 GetSize()
        {
            Widget widget = Prefab.GetComponent<Widget>();
            return new Vector2(widget.Width, widget.Height);
        }
    }
}
