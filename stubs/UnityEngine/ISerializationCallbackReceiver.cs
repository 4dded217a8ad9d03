// Stand-in for the Unity engine (ISerializationCallbackReceiver): not the engine itself, only what the project calls.
namespace UnityEngine
{
    /// <summary>Marks an object the engine's serializer calls back before it writes it and after it has read it; this stand-in serializes none of them.</summary>
    public interface ISerializationCallbackReceiver
    {
    }
}
