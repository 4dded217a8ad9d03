using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// What a widget shows (text, a quad...). The widget calls UpdateContent after each layout
    /// pass; the content is tinted with its colour times the widget's derived colour.
    /// </summary>
    [RequireComponent(typeof(Widget))]
    public abstract class ColorableContent : MonoBehaviour
    {
        public Color color = Color.white;

        private Widget _widget;

        public Widget widget
        {
            get
            {
                if (_widget == null)
                {
                    _widget = GetComponent<Widget>();
                }
                return _widget;
            }
        }

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                Revalidate();
            }
        }

        public virtual void UpdateContent(Widget widget)
        {
        }

        /// <summary>
        /// Loads again what the content shows (its assets).
        /// </summary>
        public abstract void ReloadContent();

        /// <summary>
        /// True while an update could not be done and is still owed.
        /// </summary>
        public virtual bool NeedUpdate()
        {
            return false;
        }

        public virtual void Revalidate()
        {
            widget.Revalidate();
        }
    }
}
