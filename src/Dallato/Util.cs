using Dallato.Input;
using UnityEngine;

namespace Dallato
{
    public static class Util
    {
        /// <summary>
        /// The object's path from the top of its hierarchy, names joined by '/'.
        /// </summary>
        public static string GetFullPath(GameObject gameObject)
        {
            string path = gameObject.name;
            for (Transform t = gameObject.transform.parent; t != null; t = t.parent)
            {
                path = t.gameObject.name + "/" + path;
            }
            return path;
        }

        /// <summary>
        /// The point of the bounds at the given pivot: (0, 0) is the min corner, (1, 1) the max.
        /// </summary>
        public static Vector2 GetPosition(Bounds bounds, Vector2 pivot)
        {
            return new Vector2(bounds.min.x + bounds.size.x * pivot.x, bounds.min.y + bounds.size.y * pivot.y);
        }

        /// <summary>
        /// The object's gesture handlers, added on first use.
        /// </summary>
        public static GestureHandlers GetGestureHandlers(this GameObject gameObject)
        {
            return GetOrAdd<GestureHandlers>(gameObject);
        }

        /// <summary>
        /// The object's gesture mask, added on first use.
        /// </summary>
        public static GestureMask GetGestureMask(GameObject gameObject)
        {
            return GetOrAdd<GestureMask>(gameObject);
        }

        private static T GetOrAdd<T>(GameObject gameObject) where T : Component
        {
            T component = gameObject.GetComponent<T>();
            return component != null ? component : gameObject.AddComponent<T>();
        }
    }
}
