using System;
using Dallato.Input;
using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// An object that follows a touch dragged from it, keeping its depth and the offset at which it
    /// was grabbed.
    /// </summary>
    public class DragableElement : MonoBehaviour
    {
        public event Action onDragStart;
        public event Action onDragEnd;

        private Vector3 grabOffset;

        protected virtual void Awake()
        {
            // Subclasses that override Awake must call this one, or the object never follows
            // drags.
            Util.GetGestureHandlers(gameObject).drag.Add(OnDrag);
        }

        private bool OnDrag(TouchInfo touch)
        {
            switch (touch.phase)
            {
                case TouchInfo.Phase.Begin:
                    // The grab offset is kept so the object keeps its place under the finger
                    // instead of jumping to the touch point.
                    grabOffset = transform.position - touch.position;
                    if (onDragStart != null)
                        onDragStart();
                    break;
                case TouchInfo.Phase.Move:
                    Vector3 position = touch.position + grabOffset;
                    // Only x and y follow the touch; depth stays as it was.
                    position.z = transform.position.z;
                    transform.position = position;
                    break;
                case TouchInfo.Phase.End:
                    if (onDragEnd != null)
                        onDragEnd();
                    break;
            }
            return true;
        }
    }
}
