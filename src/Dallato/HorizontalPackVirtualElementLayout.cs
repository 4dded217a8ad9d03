using System.Collections.Generic;
using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// Lays the entries of a virtual group out left to right from the group's top left corner,
    /// wrapping into a new row below when the row would exceed the group's widget width. The layout
    /// padding is kept free around all the entries, and each entry's padding around it.
    /// </summary>
    [AddComponentMenu("Dallato/Layouts/Horizontal Pack Virtual Element Layout")]
    public class HorizontalPackVirtualElementLayout : VirtualElementLayout
    {
        [SerializeField]
        private Widget widget;
        [SerializeField]
        private float elementSeparation;
        [SerializeField]
        private float distanceBetweenRows;
        [SerializeField]
        private VirtualPadding layoutPadding = new VirtualPadding();

        public VirtualPadding LayoutPadding
        {
            get { return layoutPadding; }
        }

        public override VirtualLayout CalculateLayout(List<VirtualElement> elements)
        {
            VirtualLayout layout = new VirtualLayout();
            float left = layoutPadding[Padding.LEFT];
            float right = widget.Width - layoutPadding[Padding.RIGHT];
            float x = left;
            float rowTop = -layoutPadding[Padding.TOP];
            float rowHeight = 0;
            float widest = left;
            foreach (VirtualElement element in elements)
            {
                Vector2 size = element.GetSize();
                VirtualPadding padding = element.Padding ?? new VirtualPadding();
                float width = padding[Padding.LEFT] + size.x + padding[Padding.RIGHT];
                float height = padding[Padding.TOP] + size.y + padding[Padding.BOTTOM];
                if (x > left && x + width > right)
                {
                    rowTop -= rowHeight + distanceBetweenRows;
                    x = left;
                    rowHeight = 0;
                }
                Volume box = new Volume
                {
                    X = x + padding[Padding.LEFT],
                    Y = rowTop - padding[Padding.TOP] - size.y,
                    Width = size.x,
                    Height = size.y
                };
                layout.elements[element] = new VirtualLayout.ElementData { localVolume = box };
                x += width;
                widest = Mathf.Max(widest, x);
                x += elementSeparation;
                rowHeight = Mathf.Max(rowHeight, height);
            }
            float bottom = rowTop - rowHeight - layoutPadding[Padding.BOTTOM];
            layout.volume = new Volume { X = 0, Y = bottom, Width = widest + layoutPadding[Padding.RIGHT], Height = -bottom };
            return layout;
        }
    }
}
