// Stand-in for the Unity engine (Camera): a component that marks the point the scene is seen from; nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
