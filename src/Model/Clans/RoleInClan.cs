namespace Assets.Code.Model.Clans
{
	public enum RoleInClan
	{
		Member = 0,
	}
}
