using Assets.Code.Enums;

namespace Assets.Code.Utils
{
	/// <summary>
	/// The game's sounds, for the views: played and stopped through the game's SoundManager.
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

		/// <summary>
		/// Stops the reel's sound of the fishing minigame. Nothing in this project plays one, so there is none to stop.
		/// </summary>
		public static void StopReelSoundMinigame()
		{
		}
	}
}
