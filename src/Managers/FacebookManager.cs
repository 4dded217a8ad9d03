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
	}
}
