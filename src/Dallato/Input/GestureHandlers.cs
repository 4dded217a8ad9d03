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
    }
}
