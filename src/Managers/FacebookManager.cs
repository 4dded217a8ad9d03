namespace Assets.Code.Managers
{
	/// <summary>
	/// The sign-in service: a plain stand-in, never signed in.
	/// </summary>
	public class FacebookManager : AbstractGameManager
	{
		/// <summary>
		/// The signed-in user's id; null while no one is signed in.
		/// </summary>
		public string UserId
		{
			get { return null; }
		}

		/// <summary>
		/// Signing in fails: the stand-in has no service to sign in to.
		/// </summary>
		public void ConnectWithFacebook(System.Action onConnected, System.Action onFailed)
		{
			onFailed();
		}

		/// <summary>
		/// No one is signed in, so the player is disconnected at once.
		/// </summary>
		public void DisconnectFromFacebook(System.Action onDisconnected, System.Action onFailed)
		{
			onDisconnected();
		}
	}
}
