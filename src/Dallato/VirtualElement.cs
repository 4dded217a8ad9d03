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
        /// The entry's place in its group's list; -1 once it is out of it.
        /// </summary>
        public int Index
        {
            get { return Group.elements.IndexOf(this); }
        }

        /// <summary>
        /// The object showing the entry while it is in view; null otherwise.
        /// </summary>
        public GameObject gameObject
        {
            get { return Group.GetGameObject(this); }
        }

        /// <summary>
        /// The widget of the object showing the entry; null while it has none.
        /// </summary>
        public Widget widget
        {
            get
            {
                GameObject shown = gameObject;
                return shown != null ? shown.GetComponent<Widget>() : null;
            }
        }

        /// <summary>
        /// An entry made from an object already in the scene rather than a prefab: that object is shown
        /// and hidden in place, never copied or destroyed.
        /// </summary>
        internal bool IsOriginal { get; set; }

        /// <summary>
        /// How the entry's size is measured; by default the prefab's widget.
        /// </summary>
        public Func<VirtualElement, Vector2> GetSizeAlgorithm { get; set; }

        /// <summary>
        /// Space kept free around the entry by the layouts that keep it; null for none.
        /// </summary>
        public VirtualPadding Padding { get; set; }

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
        /// The size of the prefab's widget, unless GetSizeAlgorithm measures it otherwise.
        /// </summary>
        internal Vector2 GetSize()
        {
            if (GetSizeAlgorithm != null)
            {
                return GetSizeAlgorithm(this);
            }
            Widget widget = Prefab.GetComponent<Widget>();
            return new Vector2(widget.Width, widget.Height);
        }
    }
}
