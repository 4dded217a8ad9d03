using Dallato.Input.Events;
using UnityEngine;

namespace Dallato.Input
{
    /// <summary>
    /// The gestures an object reacts to.
    /// </summary>
    public class GestureHandlers : MonoBehaviour
    {
        public readonly GestureDelegate<TapInfo> tap = new GestureDelegate<TapInfo>();

        /// <summary>
        /// A touch that began on the object ends.
        /// </summary>
        public readonly GestureDelegate<TouchUpInfo> touchUp = new GestureDelegate<TouchUpInfo>();

        /// <summary>
        /// A touch on the object is quickly swept and let go.
        /// </summary>
        public readonly GestureDelegate<FlingInfo> fling = new GestureDelegate<FlingInfo>();

        /// <summary>
        /// A touch that began on the object moves; told at its begin, each move and its end.
        /// </summary>
        public readonly GestureDelegate<TouchInfo> drag = new GestureDelegate<TouchInfo>();
    }
}
