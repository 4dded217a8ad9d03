// Stand-in for the Unity engine (Transform): not the engine itself, only what the project calls.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                var local = Matrix4x4.TRS(localPosition, localRotation, localScale);
                return parentTransform == null ? local : parentTransform.localToWorldMatrix * local;
            }
        }

        public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.localToWorldMatrix.MultiplyPoint3x4(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.worldToLocalMatrix.MultiplyPoint3x4(value);
        }


        public Vector3 lossyScale
        {
            get
            {
                var s = localScale;
                return parentTransform == null ? s : Vector3.Scale(parentTransform.lossyScale, s);
            }
        }


        public Vector3 InverseTransformPoint(Vector3 p) => worldToLocalMatrix.MultiplyPoint3x4(p);



        public Vector3 TransformVector(Vector3 v) => localToWorldMatrix.MultiplyVector(v);


        public void SetParent(Transform p) => SetParent(p, true);

        /// <summary>Moves the object under another parent; an object that becomes active or inactive gets its messages.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTransform) return;
            var pos = position;
            var scale = lossyScale;
            var before = gameObject.Snapshot();
            SetParentSilently(p);
            // Keeps world position and scale but not rotation; Unity keeps the world rotation too.
            if (worldPositionStays)
            {
                position = pos;
                var ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
            }
            gameObject.Notify(before);
        }

        internal void SetParentSilently(Transform p)
        {
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
        }

        /// <summary>
        /// Only a direct child's exact name matches; Unity also takes paths such as "a/b".
        /// </summary>
        public Transform Find(string name)
        {
            foreach (var c in children)
                if (c.gameObject.name == name) return c;
            return null;
        }

        public int GetSiblingIndex() => parentTransform == null ? 0 : parentTransform.children.IndexOf(this);

        public void SetAsLastSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }
    }
}
