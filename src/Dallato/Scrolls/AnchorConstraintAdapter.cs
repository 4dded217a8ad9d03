using UnityEngine;

namespace Dallato.Scrolls
{
    /// <summary>
    /// Put on the object of an AdvancedScroll, it narrows the positions the scroll may take and
    /// picks where a move comes to rest.
    /// </summary>
    public abstract class AnchorConstraintAdapter : MonoBehaviour
    {
        /// <summary>
        /// The position a move toward this one comes to rest at.
        /// </summary>
        public abstract Vector2 ConstraintPosition(AdvancedScroll scroll, Vector2 position, Vector2 minPosition, Vector2 maxPosition);

        public abstract void ConstraintBounds(AdvancedScroll scroll, Vector2 originalMinPosition, Vector2 originalMaxPosition, out Vector2 targetMinPosition, out Vector2 targetMaxPosition);

        /// <summary>
        /// Makes the scroll on this object take the constraint again.
        /// </summary>
        protected void NotifyChanged()
        {
            AdvancedScroll scroll = GetComponent<AdvancedScroll>();
            if (scroll != null)
            {
                scroll.Revalidate();
            }
        }
    }
}
