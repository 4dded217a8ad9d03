using System;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The player's data from the server. Listeners of initialized hear when the login reply has been applied.
	/// </summary>
	public class PlayerManager : AbstractGameManager
	{
		public event Action initialized;

		public void ApplyLoginReply()
		{
			if (initialized != null)
			{
				initialized();
			}
		}
	}
}
