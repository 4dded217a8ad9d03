namespace Assets.Code.Managers
{
	/// <summary>
	/// Turns the device's vibration on or off as the player switches it. The device is a stand-in that does not
	/// vibrate, so there is nothing to turn.
	/// </summary>
	public class VibrationManager : AbstractGameManager
	{
		public void EnableVibrations()
		{
		}

		public void DisableVibrations()
		{
		}
	}
}
