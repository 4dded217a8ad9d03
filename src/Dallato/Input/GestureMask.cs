using UnityEngine;

namespace Dallato.Input
{
    /// <summary>
    /// Limits gestures on the objects below it to the area of its widget; nothing here reads touches, so it holds
    /// nothing.
    /// </summary>
    [RequireComponent(typeof(Widget))]
    public class GestureMask : MonoBehaviour
    {
    }
}
