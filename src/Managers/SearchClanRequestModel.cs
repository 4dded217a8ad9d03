using Assets.Code.Model.Content;

namespace Assets.Code.Managers
{
	/// <summary>
	/// What a clan search asks for: a part of the name and, in an advanced search, the country and
	/// the members count.
	/// </summary>
	public class SearchClanRequestModel
	{
		public string Name = "";
		public bool AdvancedSearch;
		public CountryContentModel Country = CountryContentModel.AnyCountry;
		public int MinMembers;
		/// <summary>
		/// 0 for no upper bound.
		/// </summary>
		public int MaxMembers;

		public SearchClanRequestModel Clone()
		{
			return (SearchClanRequestModel)MemberwiseClone();
		}

		/// <summary>
		/// Back to a plain search by name: any country, from no members to a full clan.
		/// </summary>
		public void ResetAdvanced(ContentModel content)
		{
			AdvancedSearch = false;
			Country = CountryContentModel.AnyCountry;
			MinMembers = 0;
			MaxMembers = content.ClanSettings.MaxMembers;
		}
	}
}
