// Stand-in for the Unity engine (GameObject): not the engine itself, only what the project calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        /// <summary>Every game object of the scene (prefabs and placeholders loaded as assets are not in it).</summary>
        internal static readonly List<GameObject> all = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        internal readonly bool isAsset;
        private bool activeSelfFlag = true;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool isAsset)
        {
            this.name = name;
            this.isAsset = isAsset;
            var t = new Transform { owner = this };
            components.Add(t);
            transform = t;
            if (!isAsset) all.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when the tag set is not defined
        /// in the tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf => activeSelfFlag;

        public bool activeInHierarchy => !destroyed && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // A destroyed object is still toggled here without error, while Unity throws
            // MissingReferenceException for calls on a destroyed object.
            if (activeSelfFlag == value) return;
            var before = Snapshot();
            activeSelfFlag = value;
            Notify(before);
        }

        /// <summary>The behaviours of this object and its children with the active state each has now.</summary>
        internal List<(MonoBehaviour, bool)> Snapshot()
        {
            var list = new List<(MonoBehaviour, bool)>();
            foreach (var mb in GetComponentsInChildren<MonoBehaviour>(true))
                list.Add((mb, mb.gameObject.activeInHierarchy));
            return list;
        }

        /// <summary>Sends Awake, OnEnable and OnDisable to the behaviours whose object changed its active state.</summary>
        internal void Notify(List<(MonoBehaviour, bool)> before)
        {
            if (isAsset) return;
            foreach (var (mb, wasActive) in before)
            {
                if (mb.destroyed) continue;
                bool nowActive = mb.gameObject.activeInHierarchy;
                if (nowActive && !wasActive)
                {
                    if (!mb.awoken) mb.DoAwake();
                    if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) mb.CallMessage("OnEnable");
                }
                else if (!nowActive && wasActive && mb.awoken)
                {
                    if (mb.enabled) mb.CallMessage("OnDisable");
                    mb.StopAllCoroutines();
                }
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            Serializer.FillDefaults(c);
            components.Add(c);
            if (c is MonoBehaviour mb && !isAsset && activeInHierarchy)
            {
                mb.DoAwake();
                if (mb.enabled && !mb.destroyed && activeInHierarchy) mb.CallMessage("OnEnable");
            }
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var result = new List<T>();
            Collect(this, includeInactive, result);
            return result.ToArray();
        }

        private static void Collect<T>(GameObject g, bool includeInactive, List<T> result)
        {
            if (g.destroyed || (!includeInactive && !g.activeInHierarchy)) return;
            result.AddRange(g.GetComponents<T>());
            foreach (Transform child in g.transform.children.ToArray()) Collect(child.gameObject, includeInactive, result);
        }

        public T GetComponentInParent<T>()
        {
            var result = new List<T>();
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy) result.AddRange(t.gameObject.GetComponents<T>());
            return result.FirstOrDefault();
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => all.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.tag == tag);


        /// <summary>
        /// Copies an object with its children and components into the scene. Public and [SerializeField] fields are
        /// copied, references into the copied hierarchy pointing at the copies; other fields keep their initial values.
        /// </summary>
        internal static GameObject CloneHierarchy(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            var root = CopyObjects(original, map, pairs);
            root.name = original.name + "(Clone)";
            foreach (var (from, to) in pairs) CopyFields(from, to, map);
            var before = root.Snapshot().Select(p => (p.Item1, false)).ToList();
            root.activeSelfFlag = false;
            root.transform.SetParentSilently(parent);
            root.activeSelfFlag = original.activeSelfFlag;
            root.Notify(before);
            return root;
        }

        /// <summary>
        /// A copy of the object and its children as an asset, as a prefab is: out of the scene, its root active, its
        /// behaviours never started.
        /// </summary>
        internal static GameObject CloneAsAsset(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            var root = CopyObjects(original, map, pairs, true);
            root.activeSelfFlag = true;
            foreach (var (from, to) in pairs) CopyFields(from, to, map);
            return root;
        }

        private static GameObject CopyObjects(GameObject original, Dictionary<Object, Object> map, List<(Component, Component)> pairs, bool asAsset = false)
        {
            var copy = new GameObject(original.name, asAsset) { tag = original.tag };
            copy.activeSelfFlag = original.activeSelfFlag;
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (var c in original.components)
            {
                if (c is Transform || c.destroyed) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.owner = copy;
                Serializer.FillDefaults(cc);
                if (c is Behaviour b) ((Behaviour)cc).enabled = b.enabled;
                copy.components.Add(cc);
                map[c] = cc;
                pairs.Add((c, cc));
            }
            foreach (Transform child in original.transform.children.ToArray())
            {
                var childCopy = CopyObjects(child.gameObject, map, pairs, asAsset);
                childCopy.transform.SetParentSilently(copy.transform);
            }
            return copy;
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            // A field of a type the engine does not serialize (a delegate, a plain class that is not [Serializable]) keeps the
            // clone's own value, as its initializer made it.
            foreach (var f in Serializer.SerializedFields(from.GetType()))
                if (Serializer.IsSerializedType(f.FieldType))
                    f.SetValue(to, Serializer.Copy(f.GetValue(from), map, 0));
        }
    }
}
