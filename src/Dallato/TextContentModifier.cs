using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// Changes the text of the TextContent on the same object before it is shown; modifiers run
    /// in component order.
    /// </summary>
    public abstract class TextContentModifier : MonoBehaviour
    {
        public abstract string ModifyText(string text);
    }
}
