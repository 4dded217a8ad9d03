using Assets.Code.Utils;

namespace Assets.Code.Model.Clans
{
	public static class ClanModelHelper
	{
		/// <summary>
		/// One rank up; the leader stays leader.
		/// </summary>
		public static RoleInClan GetHigherRole(RoleInClan role)
		{
			return role == RoleInClan.Leader ? RoleInClan.Leader : role + 1;
		}

		/// <summary>
		/// One rank down; a member stays member.
		/// </summary>
		public static RoleInClan GetLowerRole(RoleInClan role)
		{
			return role == RoleInClan.Member ? RoleInClan.Member : role - 1;
		}

		public static string GetTranslation(TypeOfClan type)
		{
			return Lockit.GetLockit("clanType" + type);
		}
	}
}
