using UnityEngine;

namespace Dallato.Input
{
    /// <summary>
    /// Limits gestures on the objects below it to the area of its widget.
    /// </summary>
    [RequireComponent(typeof(Widget))]
    public class GestureMask : MonoBehaviour
    {
        /// <summary>
        /// Whether a point on the screen plane (x and y, in world space) is inside the mask.
        /// </summary>
        public bool Contains(Vector3 worldPosition)
        {
            Widget widget = GetComponent<Widget>();
            Bounds area = widget.volume.GetWorldBounds(widget.transform);
            return worldPosition.x >= area.min.x && worldPosition.x <= area.max.x
                && worldPosition.y >= area.min.y && worldPosition.y <= area.max.y;
        }
    }
}
