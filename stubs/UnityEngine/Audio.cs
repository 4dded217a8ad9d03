// Stand-in for the Unity engine (AudioClip, AudioSource): there is no audio; a source told to play plays nothing.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public float volume { get; set; } = 1f;

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }
}
