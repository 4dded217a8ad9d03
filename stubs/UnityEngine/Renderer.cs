// Stand-in for the Unity engine (Renderer, MeshRenderer, MeshFilter): not the engine itself, only what the project
// calls. Nothing is drawn; a renderer reports the world box of what it would draw (a text mesh's text).
namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material { get; set; }

        /// <summary>The world-space box around the drawn mesh; a renderer without a text mesh draws nothing.</summary>
        public Bounds bounds
        {
            get
            {
                var text = GetComponent<TextMesh>();
                var local = text != null ? text.LocalBounds : new Bounds(Vector3.zero, Vector3.zero);
                var m = transform.localToWorldMatrix;
                var world = new Bounds(m.MultiplyPoint3x4(local.min), Vector3.zero);
                for (int corner = 1; corner < 8; corner++)
                    world.Encapsulate(m.MultiplyPoint3x4(new Vector3(
                        (corner & 1) == 0 ? local.min.x : local.max.x,
                        (corner & 2) == 0 ? local.min.y : local.max.y,
                        (corner & 4) == 0 ? local.min.z : local.max.z)));
                return world;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
    }
}
