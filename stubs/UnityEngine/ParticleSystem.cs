// Stand-in for the Unity engine (ParticleSystem): not the engine itself, only what the project calls. Nothing is
// emitted or drawn.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }

        public void Clear()
        {
        }
    }
}
