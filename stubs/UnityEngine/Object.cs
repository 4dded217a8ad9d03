// Stand-in for the Unity engine (UnityEngine.Object): not the engine itself, only what the project calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

        public override int GetHashCode() => base.GetHashCode();


        public override string ToString() => name + " (" + GetType().Name + ")";

        /// <summary>Clones the object: a GameObject with its children and components, or the game object of a component.</summary>
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent);

        /// <summary>
        /// worldPositionStays is ignored here; in Unity, false places the clone by its local
        /// position, rotation and scale under the parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent);

        private static Object Clone(Object original, Transform parent)
        {
            if (original is Component c)
            {
                var clone = GameObject.CloneHierarchy(c.gameObject, parent);
                int index = c.gameObject.components.IndexOf(c);
                return clone.components[index];
            }
            return GameObject.CloneHierarchy((GameObject)original, parent);
        }

        /// <summary>Destroys at the end of the frame, as the engine does.</summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            Engine.ScheduleDestroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj == null) return;
            Engine.DestroyNow(obj);
        }


        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        internal static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (var g in GameObject.all.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                foreach (var c in g.components)
                    if (!c.destroyed && c is T t) found.Add(t);
            }
            return found.ToArray();
        }
    }
}
