// Stand-in for the Unity engine (Gizmos): editor drawing; nothing is drawn here.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static Matrix4x4 matrix { get; set; }

        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
}
