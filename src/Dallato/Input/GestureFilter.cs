using UnityEngine;

namespace Dallato.Input
{
    /// <summary>
    /// Marks a widget hierarchy whose gestures are filtered by the input handling (shared windows
    /// require it). Nothing in the build reads it yet.
    /// </summary>
    public class GestureFilter : MonoBehaviour
    {
    }
}
