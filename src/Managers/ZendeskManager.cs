using UnityEngine;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The support service: a plain stand-in with no help center of its own; showing it writes to the log.
	/// </summary>
	public class ZendeskManager : AbstractGameManager
	{
		public void ShowHelpCenter()
		{
			Debug.Log("[Support] help center shown for player " + Game.PlayerManager.PlayerId);
		}
	}
}
