namespace Assets.Code.Model.Clans
{
	/// <summary>
	/// A member's rank in the clan, lowest first: a co-leader may accept applications and discard
	/// members, the leader may also promote and demote.
	/// </summary>
	public enum RoleInClan
	{
		Member = 0,
		CoLeader = 1,
		Leader = 2,
	}
}
