using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// A widget of a fixed size that others set from code (width, height, colour).
    /// </summary>
    [AddComponentMenu("Dallato/FixedWidget")]
    public class FixedWidget : Widget
    {
        public Color color
        {
            get { return Color; }
            set { Color = value; }
        }
    }
}
