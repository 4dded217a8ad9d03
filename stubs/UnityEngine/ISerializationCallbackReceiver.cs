// Stand-in for the Unity engine (ISerializationCallbackReceiver): not the engine itself, only what the project calls.
namespace UnityEngine
{
    /// <summary>Called by the engine's serializer before it writes an object and after it has read one.</summary>
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();

        void OnAfterDeserialize();
    }
}
