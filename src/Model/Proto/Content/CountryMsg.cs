using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class CountryMsg
	{
		/// <summary>
		/// id is an int, kept separate from the countryCode string.
		/// </summary>
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public string translationId = "";
		[ProtoMember(3)] public string countryCode = "";
	}
}
