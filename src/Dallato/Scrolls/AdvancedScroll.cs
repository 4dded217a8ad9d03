using UnityEngine;

namespace Dallato.Scrolls
{
    /// <summary>
    /// Moves a virtual element group under the viewport (this object's widget). At position (0, 0)
    /// the group is where it was placed; x moves it to the left and y moves it up. The positions
    /// are kept between MinPosition (the group's left and top edges on the viewport's) and
    /// MaxPosition (its right and bottom edges on the viewport's), narrowed by the
    /// AnchorConstraintAdapters on this object.
    /// </summary>
    [RequireComponent(typeof(Widget))]
    [AddComponentMenu("Dallato/Scrolls/Advanced Scroll")]
    public class AdvancedScroll : MonoBehaviour
    {
        [SerializeField]
        private VirtualElementGroup content;

        /// <summary>
        /// How fast an animated move closes in: each second it covers this many times the way
        /// that is left, one frame's share at a time.
        /// </summary>
        [SerializeField]
        private float moveSpeed = 10f;

        public OrderedDelegate<AdvancedScroll> OnPositionChanged = new OrderedDelegate<AdvancedScroll>();

        /// <summary>
        /// Raised when a move to a resting position starts, with that position.
        /// </summary>
        public OrderedDelegate<AdvancedScroll, Vector2> AnchorStarted = new OrderedDelegate<AdvancedScroll, Vector2>();

        private Vector3 contentOrigin;
        private Vector2 position;
        private Vector2 targetPosition;
        private bool moving;

        public Vector2 Position
        {
            get { return position; }
        }

        public Vector2 MinPosition { get; private set; }

        public Vector2 MaxPosition { get; private set; }

        private void Awake()
        {
            contentOrigin = content.transform.localPosition;
        }

        /// <summary>
        /// Takes the bounds again from the content and the constraints, and keeps the position
        /// inside them.
        /// </summary>
        public void Revalidate()
        {
            Vector2 min = Vector2.zero;
            Vector2 max = Vector2.zero;
            VirtualLayout layout = content.Layout;
            if (layout != null)
            {
                // Both boxes are taken in the space the content moves in, the content as it is at
                // position (0, 0).
                Widget viewport = GetComponent<Widget>();
                Matrix4x4 toSpace = content.transform.parent.worldToLocalMatrix * viewport.transform.localToWorldMatrix;
                Vector3 viewMin = toSpace.MultiplyPoint3x4(new Vector3(viewport.volume.XMin, viewport.volume.YMin, 0));
                Vector3 viewMax = toSpace.MultiplyPoint3x4(new Vector3(viewport.volume.XMax, viewport.volume.YMax, 0));
                Matrix4x4 atStart = Matrix4x4.TRS(contentOrigin, content.transform.localRotation, content.transform.localScale);
                Vector3 boxMin = atStart.MultiplyPoint3x4(new Vector3(layout.volume.XMin, layout.volume.YMin, 0));
                Vector3 boxMax = atStart.MultiplyPoint3x4(new Vector3(layout.volume.XMax, layout.volume.YMax, 0));

                min = new Vector2(boxMin.x - viewMin.x, viewMax.y - boxMax.y);
                max = new Vector2(Mathf.Max(min.x, boxMax.x - viewMax.x), Mathf.Max(min.y, viewMin.y - boxMin.y));
            }

            foreach (AnchorConstraintAdapter adapter in GetComponents<AnchorConstraintAdapter>())
            {
                adapter.ConstraintBounds(this, min, max, out min, out max);
            }
            MinPosition = min;
            MaxPosition = max;

            targetPosition = Clamp(targetPosition);
            SetPosition(Clamp(position));
        }

        /// <summary>
        /// Moves to the position, at once or over the next frames. With anchor the position is
        /// first given to the constraints to pick the resting position, and AnchorStarted is
        /// raised with it.
        /// </summary>
        public void MoveToPosition(Vector2 target, bool immediate, bool anchor)
        {
            if (anchor)
            {
                foreach (AnchorConstraintAdapter adapter in GetComponents<AnchorConstraintAdapter>())
                {
                    target = adapter.ConstraintPosition(this, target, MinPosition, MaxPosition);
                }
            }
            targetPosition = Clamp(target);
            moving = !immediate;

            if (anchor)
            {
                AnchorStarted.Invoke(this, targetPosition);
            }
            if (immediate)
            {
                SetPosition(targetPosition);
            }
        }

        private void Update()
        {
            if (!moving)
            {
                return;
            }
            Vector2 next = Vector2.Lerp(position, targetPosition, Time.deltaTime * moveSpeed);
            if (Vector2.Distance(next, targetPosition) < 0.01f)
            {
                next = targetPosition;
                moving = false;
            }
            SetPosition(next);
        }

        private Vector2 Clamp(Vector2 value)
        {
            return new Vector2(Mathf.Clamp(value.x, MinPosition.x, MaxPosition.x), Mathf.Clamp(value.y, MinPosition.y, MaxPosition.y));
        }

        private void SetPosition(Vector2 value)
        {
            if (value == position)
            {
                return;
            }
            position = value;
            content.transform.localPosition = contentOrigin + new Vector3(-position.x, position.y, 0);
            content.Update();
            OnPositionChanged.Invoke(this);
        }
    }
}
