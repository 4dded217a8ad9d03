namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Whether the player whose profile is shown can be invited to the viewer's clan; NONE until the
	/// server has answered (and for one's own profile).
	/// </summary>
	public enum InvitationToClanPossibility
	{
		NONE,
		OK,
		ALREADY_SENT,
		NOT_POSSIBLE
	}
}
