using System;
using System.Collections.Generic;
using Dallato.Scrolls;
using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// A list of entries laid out one after another (downward or to the right) from the group's
    /// origin. Only the entries whose box overlaps the viewport widget have an object; the others
    /// get one when they come into view and lose it when they leave. Without a viewport every
    /// entry has an object.
    /// </summary>
    [AddComponentMenu("Dallato/Virtual Element Group")]
    public class VirtualElementGroup : MonoBehaviour
    {
        public enum Direction
        {
            Vertical,
            Horizontal
        }

        [SerializeField]
        private Direction direction;

        [SerializeField]
        private float separation;

        [SerializeField]
        private Widget viewport;

        /// <summary>
        /// Lays the entries out in its own way; without one they go one after another in the direction.
        /// </summary>
        [SerializeField]
        private VirtualElementLayout customLayout;

        public readonly List<VirtualElement> elements = new List<VirtualElement>();

        public OrderedDelegate<VirtualElementGroup> OnLayoutChanged = new OrderedDelegate<VirtualElementGroup>();

        public OrderedDelegate<VirtualElementGroup, VirtualElement, GameObject> OnElementCreated = new OrderedDelegate<VirtualElementGroup, VirtualElement, GameObject>();

        public OrderedDelegate<VirtualElementGroup, VirtualElement, GameObject> OnElementSetup = new OrderedDelegate<VirtualElementGroup, VirtualElement, GameObject>();

        /// <summary>
        /// Told when the group has given objects to entries or taken them away.
        /// </summary>
        public OrderedDelegate<VirtualElementGroup> OnElementsManaged = new OrderedDelegate<VirtualElementGroup>();

        private readonly Dictionary<VirtualElement, GameObject> created = new Dictionary<VirtualElement, GameObject>();

        /// <summary>
        /// The layout of the entries as of the last NotifyElementListChanged; null before it.
        /// </summary>
        public VirtualLayout Layout { get; private set; }

        /// <summary>
        /// The entries that have an object now.
        /// </summary>
        public IEnumerable<VirtualElement> CreatedElements
        {
            get { return created.Keys; }
        }

        public GameObject GetGameObject(VirtualElement element)
        {
            GameObject gameObject;
            return created.TryGetValue(element, out gameObject) ? gameObject : null;
        }

        /// <summary>
        /// Adds an entry for each data item, shown by the prefab's Setup.
        /// </summary>
        public void AddWithSetupable<ElementType, DataType>(ElementType prefab, IEnumerable<DataType> data, Action<DataType, VirtualElement> initializeElement = null)
            where ElementType : Component, ISetupable<DataType>
        {
            foreach (DataType item in data)
            {
                VirtualElement element = new VirtualElement(this, prefab.gameObject);
                element.Data = item;
                element.setup = go => go.GetComponent<ElementType>().Setup(item);
                if (initializeElement != null)
                {
                    initializeElement(item, element);
                }
                elements.Add(element);
            }
        }

        /// <summary>
        /// Adds one entry for the data item, shown by the prefab's Setup.
        /// </summary>
        public void AddWithSetupable<ElementType, DataType>(ElementType prefab, DataType data, Action<DataType, VirtualElement> initializeElement = null)
            where ElementType : Component, ISetupable<DataType>
        {
            AddWithSetupable(prefab, new[] { data }, initializeElement);
        }

        /// <summary>
        /// Adds an entry for each data item, shown by the prefab's Setup; init runs on each object
        /// made for an entry before its Setup.
        /// </summary>
        public void AddWithSetupableAndInit<ElementType, DataType>(ElementType prefab, IEnumerable<DataType> data, Action<ElementType> init)
            where ElementType : Component, ISetupable<DataType>
        {
            foreach (DataType item in data)
            {
                VirtualElement element = new VirtualElement(this, prefab.gameObject);
                element.Data = item;
                element.setup = go =>
                {
                    ElementType component = go.GetComponent<ElementType>();
                    init(component);
                    component.Setup(item);
                };
                elements.Add(element);
            }
        }

        /// <summary>
        /// Adds an entry for each of the objects, which are laid out in place: shown while in view and
        /// hidden otherwise, never copied or destroyed. initializeElement gets each object, its entry and
        /// its index.
        /// </summary>
        public void AddOriginalObjects(IEnumerable<GameObject> objects, Action<GameObject, VirtualElement, int> initializeElement = null)
        {
            int index = 0;
            foreach (GameObject original in objects)
            {
                VirtualElement element = new VirtualElement(this, original);
                element.IsOriginal = true;
                original.SetActive(false);
                if (initializeElement != null)
                {
                    initializeElement(original, element, index);
                }
                elements.Add(element);
                index++;
            }
        }

        /// <summary>
        /// The size of the entry's object as it is now, for entries whose size is their object's own.
        /// </summary>
        public Vector2 GetSizeFromInstance(VirtualElement element)
        {
            GameObject gameObject = GetGameObject(element) ?? element.Prefab;
            Widget widget = gameObject.GetComponent<Widget>();
            return new Vector2(widget.Width, widget.Height);
        }

        /// <summary>
        /// A size measure for entries whose size is what the given function reads from their object
        /// (or from the prefab while the entry has none).
        /// </summary>
        public Func<VirtualElement, Vector2> GetSizeFromInstance(Func<GameObject, Vector3> measure)
        {
            return element => measure(GetGameObject(element) ?? element.Prefab);
        }

        /// <summary>
        /// A size measure for entries as wide as the group's widget (less their side padding) and as
        /// high as their object is now (or the prefab while the entry has none).
        /// </summary>
        public Vector2 GetSizeFromInstanceWidthFromParent(VirtualElement element)
        {
            float padding = element.Padding != null ? element.Padding[Padding.LEFT] + element.Padding[Padding.RIGHT] : 0;
            return new Vector2(GetComponent<Widget>().Width - padding, GetSizeFromInstance(element).y);
        }

        /// <summary>
        /// Lays the entries out again after the list changed. With goToInitialPosition the scroll
        /// this group is in goes back to its start.
        /// </summary>
        public void NotifyElementListChanged(bool goToInitialPosition = true)
        {
            foreach (VirtualElement gone in new List<VirtualElement>(created.Keys))
            {
                if (!elements.Contains(gone))
                {
                    RemoveObject(gone);
                }
            }

            Layout = CalculateLayout();
            Update();
            OnLayoutChanged.Invoke(this);

            AdvancedScroll scroll = GetComponentInParent<AdvancedScroll>();
            if (goToInitialPosition && scroll != null)
            {
                scroll.Revalidate();
                scroll.MoveToPosition(scroll.MinPosition, true, false);
            }
        }

        /// <summary>
        /// Takes the entry out of the list; its object goes at the next NotifyElementListChanged.
        /// </summary>
        public void RemoveVirtualElement(VirtualElement element)
        {
            elements.Remove(element);
        }

        /// <summary>
        /// The first entry the predicate accepts; null when there is none.
        /// </summary>
        public VirtualElement FindVirtualElement(Predicate<VirtualElement> match)
        {
            return elements.Find(match);
        }

        public void Clear()
        {
            foreach (VirtualElement element in new List<VirtualElement>(created.Keys))
            {
                RemoveObject(element);
            }
            elements.Clear();
            Layout = null;
        }

        /// <summary>
        /// Gives the entries in view an object and takes it from those out of view.
        /// </summary>
        public void Update()
        {
            if (Layout == null)
            {
                return;
            }

            bool managed = false;
            foreach (VirtualElement element in elements)
            {
                VirtualLayout.ElementData data;
                if (!Layout.elements.TryGetValue(element, out data))
                {
                    continue;
                }

                bool inView = IsInView(data.localVolume);
                GameObject gameObject = GetGameObject(element);
                if (inView && gameObject == null)
                {
                    CreateObject(element, data.localVolume);
                    managed = true;
                }
                else if (!inView && gameObject != null)
                {
                    RemoveObject(element);
                    managed = true;
                }
            }
            if (managed)
            {
                OnElementsManaged.Invoke(this);
            }
        }

        private VirtualLayout CalculateLayout()
        {
            if (customLayout != null)
            {
                return customLayout.CalculateLayout(elements);
            }
            VirtualLayout layout = new VirtualLayout();
            float cursor = 0;
            foreach (VirtualElement element in elements)
            {
                Vector2 size = element.GetSize();
                Volume box = new Volume { Width = size.x, Height = size.y };
                if (direction == Direction.Vertical)
                {
                    box.Y = cursor - size.y;
                    cursor -= size.y + separation;
                }
                else
                {
                    box.X = cursor;
                    box.Y = -size.y;
                    cursor += size.x + separation;
                }

                if (layout.elements.Count == 0)
                {
                    layout.volume = box;
                }
                else
                {
                    layout.volume.XMin = Mathf.Min(layout.volume.XMin, box.XMin);
                    layout.volume.YMin = Mathf.Min(layout.volume.YMin, box.YMin);
                    layout.volume.XMax = Mathf.Max(layout.volume.XMax, box.XMax);
                    layout.volume.YMax = Mathf.Max(layout.volume.YMax, box.YMax);
                }
                layout.elements[element] = new VirtualLayout.ElementData { localVolume = box };
            }
            return layout;
        }

        private bool IsInView(Volume box)
        {
            if (viewport == null)
            {
                return true;
            }
            Bounds view = viewport.volume.GetWorldBounds(viewport.transform);
            Bounds entry = box.GetWorldBounds(transform);
            return entry.min.x < view.max.x && entry.max.x > view.min.x
                && entry.min.y < view.max.y && entry.max.y > view.min.y;
        }

        /// <summary>
        /// Makes the entry's object, shows the entry's data on it and puts its widget on the
        /// entry's box, pivot on the matching point of the box.
        /// </summary>
        private void CreateObject(VirtualElement element, Volume box)
        {
            GameObject gameObject = element.IsOriginal ? element.Prefab : Instantiate(element.Prefab, transform);
            gameObject.SetActive(true);
            created[element] = gameObject;
            OnElementCreated.Invoke(this, element, gameObject);
            element.OnCreated.Invoke(this, element, gameObject);

            if (element.setup != null)
            {
                element.setup(gameObject);
            }
            OnElementSetup.Invoke(this, element, gameObject);
            element.OnSetup.Invoke(this, element, gameObject);

            Widget widget = gameObject.GetComponent<Widget>();
            widget.Revalidate();
            widget.SetLocalPosition(new Vector3(
                box.XMin + box.Width * widget.Pivot.x,
                box.YMin + box.Height * widget.Pivot.y,
                widget.GetLocalPosition().z));
            widget.RevalidateHierarchy();
        }

        private void RemoveObject(VirtualElement element)
        {
            if (element.IsOriginal)
            {
                created[element].SetActive(false);
            }
            else
            {
                Destroy(created[element]);
            }
            created.Remove(element);
        }
    }
}
