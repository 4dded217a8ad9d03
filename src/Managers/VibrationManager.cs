namespace Assets.Code.Managers
{
	/// <summary>
	/// Whether the game vibrates the device: on or off as the player's preferences say at the start, then as the
	/// player switches it. The device is a stand-in that does not vibrate.
	/// </summary>
	public class VibrationManager : AbstractGameManager
	{
		public bool VibrationsEnabled { get; private set; }

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			VibrationsEnabled = Game.PlayerPreferencesManager.Preferences.VibrationsEnabled;
		}

		public void EnableVibrations()
		{
			VibrationsEnabled = true;
		}

		public void DisableVibrations()
		{
			VibrationsEnabled = false;
		}
	}
}
