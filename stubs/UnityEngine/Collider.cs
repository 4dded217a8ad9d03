// Stand-in for the Unity engine (Collider): not the engine itself, only what the project calls. There is no physics:
// a collider only keeps whether it is enabled.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
}
