using Dallato;
using UnityEngine;
using Xunit;

namespace Tests.Dallato
{
    public class PackLayoutTests
    {
        private static GameObject Box(string name, float width, float height)
        {
            var w = new GameObject(name).AddComponent<Widget>();
            w.volume.Width = width;
            w.volume.Height = height;
            return w.gameObject;
        }

        [Fact]
        public void ChildrenArePackedIntoRowsFromTheTopLeftAndInactiveOnesTakeNoRoom()
        {
            var root = Box("pack", 100, 100);
            try
            {
                var layout = root.AddComponent<PackLayout>();
                layout.elementSeparation = 10;
                layout.distanceBetweenRows = 5;
                layout.horizontalAlign = TextContent.HorizontalAlign.Left;
                layout.verticalAlign = TextContent.VerticalAlign.Top;

                var first = Box("first", 40, 20);
                var hidden = Box("hidden", 40, 20);
                hidden.SetActive(false);
                var second = Box("second", 40, 20);
                var third = Box("third", 40, 20);
                layout.AddElement(first);
                // The inactive element takes no slot and stays at the origin.
                layout.AddElement(hidden);
                layout.AddElement(second);
                layout.AddElement(third);

                // The panel spans -50..50; two boxes of 40 with a gap of 10 fill a row, the third
                // wraps to a row 20 + 5 lower.
                Assert.Equal(new Vector3(-30, 40, 0), first.transform.localPosition);
                Assert.Equal(new Vector3(20, 40, 0), second.transform.localPosition);
                Assert.Equal(new Vector3(-30, 15, 0), third.transform.localPosition);
                Assert.Equal(Vector3.zero, hidden.transform.localPosition);

                // Centred both ways: the content (90 x 45) sits in the middle of the panel.
                layout.horizontalAlign = TextContent.HorizontalAlign.Center;
                layout.verticalAlign = TextContent.VerticalAlign.Center;
                layout.Revalidate();
                // Content 90 wide starts at -45, so centre -25; 45 high with its top at 22.5, so
                // rows at 12.5 and -12.5.
                Assert.Equal(new Vector3(-25, 12.5f, 0), first.transform.localPosition);
                Assert.Equal(new Vector3(-25, -12.5f, 0), third.transform.localPosition);
            }
            finally
            {
                Object.DestroyImmediate(root);
            }
        }
    }
}
