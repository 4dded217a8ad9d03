using UnityEngine;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The support service: a plain stand-in with no help center of its own; showing it writes to the log.
	/// </summary>
	public class ZendeskManager : AbstractGameManager
	{
		/// <summary>
		/// The subjects a player writes to support about.
		/// </summary>
		public enum Category
		{
			ACCOUNT,
			PAYMENT,
			GAMEPLAY,
			TECHNICAL,
			OTHER
		}

		public void ShowHelpCenter()
		{
			Debug.Log("[Support] help center shown for player " + Game.PlayerManager.PlayerId);
		}
	}
}
