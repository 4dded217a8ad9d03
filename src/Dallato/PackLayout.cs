/*
 * Places each active child that has a Widget in rows from left to right, and starts a new row
 * below when the next child would pass this widget's width. The whole block is then shifted to the
 * chosen alignment. Revalidate's first pass revalidates children and records positions with the
 * block's top-left at the origin and rows going down as negative y. Its second pass adds one
 * alignment offset to each position and applies it. ResizeHeightToChildren sizes the height as if
 * each child had its own row.
 */
using Assets.Code.Utils;
using UnityEngine;

namespace Dallato
{
    [ExecuteInEditMode]
    [AddComponentMenu("Dallato/Layouts/Pack Layout")]
    public class PackLayout : MonoBehaviour, ILayout
    {
        public TextContent.HorizontalAlign horizontalAlign;
        public TextContent.VerticalAlign verticalAlign;
        public float elementSeparation;

        public float distanceBetweenRows = 0;

        public bool revalidateOnStart;

        /// <summary>The horizontal overpack tolerance. 
        /// Needed due to floating point calculation inexactness. Units in screenspace.</summary>
        public float horizontalOverpackTolerance = 0.1f;

        public void AddElement(GameObject gameObject)
        {
            AddElement(gameObject, true);
        }

        void Start()
        {
            if (revalidateOnStart)
                Revalidate();
        }

        public void AddElement(GameObject gameObject, bool revalidate)
        {
            // worldPositionStays is false, so the child keeps its local position, rotation and
            // scale under this transform.
            gameObject.transform.SetParent(transform, false);

            if (revalidate)
                Revalidate();
        }

        public void Revalidate()
        {
            Transform t = this.transform;
            Widget w = this.GetComponent<Widget>();
            Vector3[] elementPos = new Vector3[t.childCount];

            float accummWidth = 0;
            float accummHeight = 0;
            float maxWidth = 0;
            float maxHeight = 0;
            float dimensions;

            for (int c = 0; c < t.childCount; ++c)
            {
                GameObject element = t.GetChild(c).gameObject;
                Widget elementW = element.GetComponent<Widget>();

                if (elementW == null || !element.activeSelf) continue;

                elementW.Revalidate();

                // Example with width 100, children 40 wide and separation 10: the cursor goes 0,
                // 50, 100, and the third child wraps because 140 exceeds 100.1.
                if (accummWidth + elementW.Width > w.Width + horizontalOverpackTolerance)
                {
                    accummWidth = 0;
                    // The next row starts below the tallest child of the row just closed plus the
                    // row gap. maxHeight then restarts at this child's height.
                    accummHeight -= maxHeight + distanceBetweenRows;
                    maxHeight = elementW.Height;
                }

                if (elementW.Height > maxHeight)
                {
                    maxHeight = elementW.Height;
                }

                // The pivot terms put the child's left edge at the cursor and its top edge at the
                // row top, whatever the child's pivot is; z is kept.
                elementPos[c] = new Vector3(accummWidth + elementW.Width * elementW.Pivot.x, accummHeight - elementW.Height * (1.0f - elementW.Pivot.y), elementW.transform.localPosition.z);

                accummWidth += elementW.Width;

                // maxWidth is measured before the separation is added, so a trailing gap never
                // widens the block.
                if (accummWidth > maxWidth)
                {
                    maxWidth = accummWidth;
                }

                accummWidth += elementSeparation;
            }

            // Block height is the last row's top offset plus its tallest child. Two rows of height
            // 20 with a gap of 5 give accummHeight -25 and dimensions 45.
            dimensions = -(accummHeight - maxHeight);

            //Calculate the right position for the children
            Vector3 alignOffsetPos = new Vector3(HorizontalAlignMultiplier * (w.Width - maxWidth), dimensions + VerticalAlignMultiplier * (w.Height - dimensions), 0) +
                                            new Vector3(-w.Width * w.Pivot.x, -w.Height * w.Pivot.y, 0);

            // The offset moves the origin from this widget's pivot to its edges and then into the
            // free space. With Top, the block's top meets the top edge; with Bottom, its bottom
            // meets the bottom edge. The horizontal free width, W - maxWidth, is split by the same
            // multiplier for every row.
            for (int c = 0; c < elementPos.Length; ++c)
            {
                GameObject element = t.GetChild(c).gameObject;
                Widget elementW = t.GetChild(c).GetComponent<Widget>();

                if (elementW == null || !element.activeSelf) continue;

                elementPos[c] += alignOffsetPos;

                elementW.SetLocalPosition(elementPos[c]);
                elementW.RevalidateHierarchy();
            }
        }

        /// <summary>
        /// Ignores horizontal packing. With no active widget children, the result is delta minus
        /// distanceBetweenRows.
        /// </summary>
        public float ResizeHeightToChildren(float delta = 0)
        {
            float accummHeight = 0;
            int childCount = 0;

            Transform t = this.transform;

            for (int c = 0; c < t.childCount; ++c)
            {
                GameObject element = t.GetChild(c).gameObject;
                Widget elementW = element.GetComponent<Widget>();

                if (elementW == null || !element.activeSelf) continue;

                accummHeight += elementW.Height;
                ++childCount;
            }

            Widget w = this.GetComponent<Widget>();
            accummHeight += (childCount - 1) * distanceBetweenRows;

            float newHeight = accummHeight + delta;
            w.Height = newHeight;

            return newHeight;
        }

        /// <summary>
        /// Share of free width placed left of the block; values not listed fall back to 0.
        /// </summary>
        float HorizontalAlignMultiplier
        {
            get
            {
                switch (horizontalAlign)
                {
                    case TextContent.HorizontalAlign.Left:
                        return 0;
                    case TextContent.HorizontalAlign.Center:
                        return 0.5f;
                    case TextContent.HorizontalAlign.Right:
                        return 1.0f;
                    default:
                        return 0f;
                }
            }
        }

        /// <summary>
        /// Share of free height placed below the block; values not listed fall back to 0.
        /// </summary>
        float VerticalAlignMultiplier
        {
            get
            {
                switch (verticalAlign)
                {
                    case TextContent.VerticalAlign.Top:
                        return 1.0f;
                    case TextContent.VerticalAlign.Center:
                        return 0.5f;
                    case TextContent.VerticalAlign.Bottom:
                        return 0f;
                    default:
                        return 0f;
                }
            }
        }
    }
}
