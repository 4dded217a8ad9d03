using Dallato;
using UnityEngine;
using Xunit;

namespace Tests.Dallato
{
    public class AnchoredWidgetTests
    {
        /// <summary>
        /// Left edge from the position and pivot: x - width * pivot.x.
        /// </summary>
        private static float Left(Widget w) => w.transform.localPosition.x - w.Width * w.Pivot.x;

        private static float Right(Widget w) => Left(w) + w.Width;

        [Fact]
        public void EdgesFollowTheTargetWidgetAndTheWidthSetterMovesThemByThePivot()
        {
            var root = new GameObject("panel");
            try
            {
                var panel = root.AddComponent<Widget>();
                panel.volume.Width = 200;
                panel.volume.Height = 100;

                var b = new GameObject("b").AddComponent<AnchoredWidget>();
                b.transform.SetParent(root.transform, false);
                // With relative 0 the offsets count from the panel's left edge at -100: 10 gives
                // -90, 60 gives -40.
                b.leftAnchor = new Anchor { relative = 0, offset = 10 };
                b.rightAnchor = new Anchor { relative = 0, offset = 60 };
                b.Revalidate();
                Assert.Equal(-90f, Left(b), 3);
                Assert.Equal(-40f, Right(b), 3);
                // The height matches the panel's 100 though no vertical anchor is set.
                Assert.Equal(100f, b.Height, 3);

                var a = new GameObject("a").AddComponent<AnchoredWidget>();
                a.transform.SetParent(root.transform, false);
                // Relative 1 anchors to b's right edge at -40: -40 + 5 = -35 and -40 + 45 = 5.
                a.leftAnchor = new Anchor { target = b, relative = 1, offset = 5 };
                a.rightAnchor = new Anchor { target = b, relative = 1, offset = 45 };
                a.Revalidate();
                Assert.Equal(-35f, Left(a), 3);
                Assert.Equal(5f, Right(a), 3);

                // Pivot in the middle: both edges move by half the change.
                a.Width = 60;
                // Width 40 to 60 moves each edge by 10: left -45, right 15, centre -15.
                Assert.Equal(-45f, Left(a), 3);
                Assert.Equal(15f, Right(a), 3);
                Assert.Equal(-15f, a.transform.localPosition.x, 3);

                // Pivot on the left edge: only the right edge moves.
                a.Pivot = new Vector3(0, 0.5f, 0.5f);
                a.Width = 80;
                Assert.Equal(-45f, Left(a), 3);
                Assert.Equal(35f, Right(a), 3);
                Assert.Equal(-45f, a.transform.localPosition.x, 3);

                // The target moves; on the next frames the anchored widget follows it.
                b.leftAnchor.offset = 30;
                b.rightAnchor.offset = 80;
                Engine.Frame(0.02f);
                Engine.Frame(0.02f);
                Assert.Equal(-20f, Right(b), 3);
                Assert.Equal(-25f, Left(a), 3);
                Assert.Equal(55f, Right(a), 3);
            }
            finally
            {
                Object.DestroyImmediate(root);
            }
        }
    }
}
