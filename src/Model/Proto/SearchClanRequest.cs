using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class SearchClanRequest
	{
		/// <summary>Part of the name, in any case; empty matches every clan.</summary>
		[ProtoMember(1)] public string name = "";
		/// <summary>-1 (the id of CountryContentModel.AnyCountry) for any country.</summary>
		[ProtoMember(2)] public int countryId;
		[ProtoMember(3)] public int minMembers;
		/// <summary>0 for no upper bound.</summary>
		[ProtoMember(4)] public int maxMembers;
	}
}
