using Assets.Code.Enums;

namespace Assets.Code.Utils
{
    /// <summary>
    /// The game's sound, for the views and states: SoundManager's.
    /// </summary>
    public static class Sound
    {
        public static void PlaySoundEffect(SoundName name, bool loop = false)
        {
            Game.Instance.SoundManager.PlaySoundEffect(name, loop);
        }

        public static void StopSoundEffect(SoundName name)
        {
            Game.Instance.SoundManager.StopSoundEffect(name);
        }

        public static void StopReelSoundMinigame()
        {
            StopSoundEffect(SoundName.REEL_MINIGAME);
        }

        /// <summary>
        /// Sets the volume of the fishery's ambient sound, 0 to 1.
        /// </summary>
        public static void AmbientVolumeChange(float volume)
        {
            Game.Instance.SoundManager.AmbientVolume = volume;
        }
    }
}
