using System;
using System.Collections.Generic;
using Dallato;
using Dallato.Scrolls;
using Tests.Gui;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.Dallato
{
    public class VirtualElementScrollSelectionTests
    {
        private class Row : MonoBehaviour, ISetupable<string>
        {
            public string shown;

            public void Setup(string model)
            {
                shown = model;
            }
        }

        /// <summary>
        /// Widgets as a scene stores them, laid out around their pivots. A 100 x 100 viewport scrolling a vertical group of 100 x 40 rows whose top-left corner is
        /// the viewport's; the anchor is the viewport's centre, so row i rests at scroll position
        /// (0, 40 i - 30).
        /// </summary>
        private sealed class Scene : IDisposable
        {
            public readonly GameObject root = new GameObject("scroll");
            public readonly GameObject prefab = new GameObject("row");
            public readonly VirtualElementGroup group;
            public readonly AdvancedScroll scroll;
            public readonly VirtualElementScrollSelection selection;

            public Scene()
            {
                root.SetActive(false);
                var viewport = root.AddComponent<Widget>();
                viewport.volume = new Volume { X = -50, Y = -50, Width = 100, Height = 100 };

                var content = new GameObject("group");
                content.transform.SetParent(root.transform, false);
                // The viewport spans (-50, -50) to (50, 50), so this puts the group's top-left
                // corner on the viewport's top-left corner.
                content.transform.localPosition = new Vector3(-50, 50, 0);
                group = content.AddComponent<VirtualElementGroup>();
                Inspector.Set(group, "viewport", viewport);

                scroll = root.AddComponent<AdvancedScroll>();
                Inspector.Set(scroll, "content", group);
                var constraint = root.AddComponent<VirtualElementAnchorConstraint>();
                Inspector.Set(constraint, "virtualGroup", group);
                Inspector.Set(constraint, "anchorWidget", viewport);
                selection = root.AddComponent<VirtualElementScrollSelection>();
                Inspector.Set(selection, "virtualGroup", group);
                root.SetActive(true);

                // The template stays inactive so its own Row never runs as a live row.
                prefab.SetActive(false);
                prefab.AddComponent<Widget>().volume = new Volume { X = -50, Y = -20, Width = 100, Height = 40 };
                prefab.AddComponent<Row>();

                // One frame lets the group lay out and the selection settle on "a" at 40 * 0 - 30
                // = -30.
                selection.Setup(prefab.GetComponent<Row>(), new[] { "a", "b", "c", "d", "e" });
                Engine.Frame(0.02f);
            }

            public GameObject ObjectOf(string data)
            {
                foreach (var element in group.elements)
                    if ((string)element.Data == data) return group.GetGameObject(element);
                return null;
            }

            public void Dispose()
            {
                Object.DestroyImmediate(root);
                Object.DestroyImmediate(prefab);
            }
        }

        [Fact]
        public void TheScrollComingToRestOnAnElementSelectsItAndTheNearestElementFollowsTheMove()
        {
            using (var scene = new Scene())
            {
                Assert.Equal("a", scene.selection.Selected);
                Assert.Equal(new Vector2(0, -30), scene.scroll.Position);
                Assert.Equal("a", scene.ObjectOf("a").GetComponent<Row>().shown);
                // At -30 the viewport does not reach row 3, so no object has been made for "d"
                // yet.
                Assert.Null(scene.ObjectOf("d"));

                var nearest = new List<object>();
                var selectedObjects = new List<GameObject>();
                scene.selection.OnNearestElementChanged.Add((s, data) => nearest.Add(data));
                scene.selection.OnElementSelected.Add((s, e, go) => selectedObjects.Add(go));

                // 95 lies 5 from "d" at 40 * 3 - 30 = 90 and 35 from "e" at 130, so "d" is
                // selected before the scroll has moved at all.
                scene.scroll.MoveToPosition(new Vector2(0, 95), false, true);
                Assert.Equal("d", scene.selection.Selected);

                // 60 frames of 0.02 s give the scroll 1.2 s to come to rest.
                for (int i = 0; i < 60; i++) Engine.Frame(0.02f);

                Assert.Equal(new Vector2(0, 90), scene.scroll.Position);
                // The rest position passes "b" at 10 and "c" at 50 on its way to "d", and each
                // becomes the nearest in turn.
                Assert.Equal(new object[] { "b", "c", "d" }, nearest);
                Assert.Null(scene.ObjectOf("a"));
                // OnElementSelected fires once, for the element the scroll rests on, and not for
                // those it passed.
                Assert.Equal(new[] { scene.ObjectOf("d") }, selectedObjects);
                Assert.Equal("d", scene.ObjectOf("d").GetComponent<Row>().shown);
            }
        }

        [Fact]
        public void SelectingAnElementOutOfViewJumpsToItAndATapSelectsTheTappedElement()
        {
            using (var scene = new Scene())
            {
                var changes = new List<object>();
                scene.selection.OnSelectionChanged.Add((s, data) => changes.Add(data));

                scene.selection.SetSelection("e", false);
                // With false the scroll is at 130 = 40 * 4 - 30 right away, with no frames run.
                Assert.Equal(new Vector2(0, 130), scene.scroll.Position);
                Assert.NotNull(scene.ObjectOf("e"));

                // A tap selects "d" at once, but the scroll only reaches 90 over the frames that
                // follow.
                scene.selection.NotifyClicked(scene.ObjectOf("d"));
                Assert.Equal(new object[] { "e", "d" }, changes);
                for (int i = 0; i < 60; i++) Engine.Frame(0.02f);
                Assert.Equal(new Vector2(0, 90), scene.scroll.Position);

                // Data the group does not hold leaves the selection where it was.
                scene.selection.SetSelection("unknown");
                Assert.Equal("d", scene.selection.Selected);
            }
        }
    }
}
