using Assets.Code.Model.Clans;
using Assets.Code.Model.Content;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The clan's settings as its leader changes them.
	/// </summary>
	public class EditClanRequestModel
	{
		public ClanAvatarContentModel Avatar;
		public CountryContentModel Country;
		public string Description;
		public int RequiredTrophies;
		public TypeOfClan Type;
	}
}
