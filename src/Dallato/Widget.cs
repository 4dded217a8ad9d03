using System.Collections.Generic;
using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// The base of every Dallato GUI piece: a box (volume) in the object's local space, placed so
    /// that the transform origin is its pivot point. Every frame, and at once on Revalidate, the
    /// widget lays itself out (UpdateVolume) and then updates its contents. A plain Widget keeps
    /// the size it is given; AnchoredWidget derives it from anchors.
    /// </summary>
    [ExecuteInEditMode]
    [AddComponentMenu("Dallato/Widget")]
    public class Widget : MonoBehaviour
    {
        public Volume volume;

        [SerializeField]
        private Vector3 pivot = new Vector3(0.5f, 0.5f, 0.5f);

        [SerializeField]
        private Color color = Color.white;

        /// <summary>
        /// The colour with the parent widgets' colours multiplied in.
        /// </summary>
        public Color derivedColor = Color.white;

        /// <summary>
        /// Set when the layout of this widget changed since its last frame update; widgets anchored
        /// to it and its children lay themselves out again when they see it.
        /// </summary>
        public bool hasChanged;

        public bool isInitialized;

        /// <summary>
        /// While set, the widget does not lay itself out, so tweens can drive its transform.
        /// </summary>
        public bool suppressRevalidate;

        private readonly Dictionary<string, KeyValuePair<Volume, Vector3>> savedVolumes = new Dictionary<string, KeyValuePair<Volume, Vector3>>();

        public Vector3 Pivot
        {
            get { return pivot; }
            set { pivot = value; }
        }

        /// <summary>
        /// The pivot used by the last layout pass.
        /// </summary>
        public Vector3 LastPivot { get; private set; }

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                Revalidate();
            }
        }

        public virtual float Width
        {
            get { return volume.Width; }
            set
            {
                if (value != volume.Width)
                {
                    volume.Width = value;
                    Revalidate();
                }
            }
        }

        public virtual float Height
        {
            get { return volume.Height; }
            set
            {
                if (value != volume.Height)
                {
                    volume.Height = value;
                    Revalidate();
                }
            }
        }

        public virtual float Depth
        {
            get { return volume.Depth; }
            set
            {
                if (value != volume.Depth)
                {
                    volume.Depth = value;
                    Revalidate();
                }
            }
        }

        private void Start()
        {
            isInitialized = true;
        }

        private void Update()
        {
            hasChanged = false;
            Layout();
        }

        /// <summary>
        /// Lays the widget out now and updates its contents, whether or not anything changed.
        /// </summary>
        public virtual void Revalidate()
        {
            hasChanged = true;
            Layout();
        }

        /// <summary>
        /// The widget's box in world space, as seen along z.
        /// </summary>
        public Rect GetWorldRect()
        {
            Bounds bounds = volume.GetWorldBounds(transform);
            return new Rect(bounds.min.x, bounds.min.y, bounds.size.x, bounds.size.y);
        }

        /// <summary>
        /// Lays this widget and the widgets below it out again against the parent it has now, as after
        /// a reparenting.
        /// </summary>
        public void ForceRevalidate()
        {
            RevalidateHierarchy();
        }

        /// <summary>
        /// Revalidates this widget and then every widget below it, parents before children.
        /// </summary>
        public void RevalidateHierarchy()
        {
            Revalidate();
            RevalidateChildren(transform);
        }

        private static void RevalidateChildren(Transform node)
        {
            foreach (Transform child in node)
            {
                Widget w = child.GetComponent<Widget>();
                if (w != null)
                {
                    w.RevalidateHierarchy();
                }
                else
                {
                    RevalidateChildren(child);
                }
            }
        }

        /// <summary>
        /// Marks this widget changed and lays out its parent widgets again, nearest first, so
        /// parents anchored to it follow its new size. Their other children follow on their own
        /// next update; contents are not updated here.
        /// </summary>
        public void ForceRevalidateHierarchy()
        {
            hasChanged = true;
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                Widget w = t.GetComponent<Widget>();
                if (w != null)
                {
                    w.UpdateVolume();
                }
            }
        }

        private void Layout()
        {
            if (suppressRevalidate)
            {
                return;
            }
            UpdateVolume();
            LastPivot = pivot;
            foreach (ColorableContent content in GetComponents<ColorableContent>())
            {
                content.UpdateContent(this);
            }
        }

        /// <summary>
        /// Keeps the size and puts the volume around the pivot; takes the parent's colour.
        /// </summary>
        public virtual void UpdateVolume()
        {
            Volume before = volume;
            Color beforeColor = derivedColor;

            Widget parentWidget = transform.parent != null ? transform.parent.GetComponent<Widget>() : null;
            derivedColor = parentWidget != null ? parentWidget.derivedColor * color : color;
            volume.X = -volume.Width * pivot.x;
            volume.Y = -volume.Height * pivot.y;
            volume.Z = -volume.Depth * pivot.z;

            if (!before.Equals(volume) || beforeColor != derivedColor)
            {
                hasChanged = true;
            }
        }

        public virtual void Translate(float x, float y, float z = 0f)
        {
            transform.localPosition += new Vector3(x, y, z);
        }

        public virtual void SetParent(Widget newParent)
        {
            transform.SetParent(newParent.transform, true);
        }

        /// <summary>
        /// The pivot point in the parent's space.
        /// </summary>
        public virtual Vector3 GetLocalPosition()
        {
            return transform.localPosition;
        }

        public virtual void SetLocalPosition(Vector3 pivotPosition)
        {
            transform.localPosition = pivotPosition;
        }

        public void SetWorldPosition(Vector3 position)
        {
            SetLocalPosition(transform.parent != null ? transform.parent.InverseTransformPoint(position) : position);
        }

        /// <summary>
        /// Keeps the widget's box and position under the name, for LoadVolume.
        /// </summary>
        public void SaveVolume(string name)
        {
            savedVolumes[name] = new KeyValuePair<Volume, Vector3>(volume, GetLocalPosition());
        }

        /// <summary>
        /// Puts the widget back to the box and position saved under the name.
        /// </summary>
        public void LoadVolume(string name)
        {
            KeyValuePair<Volume, Vector3> saved = savedVolumes[name];
            volume = saved.Key;
            SetLocalPosition(saved.Value);
            Revalidate();
        }

        public Vector3 GetSavedLocalPosition(string name)
        {
            return savedVolumes[name].Value;
        }
    }
}
