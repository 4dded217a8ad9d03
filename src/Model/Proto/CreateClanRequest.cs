using Assets.Code.Model.Clans;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class CreateClanRequest
	{
		[ProtoMember(1)] public string name = "";
		[ProtoMember(2)] public string description = "";
		[ProtoMember(3)] public int avatarId;
		[ProtoMember(4)] public int countryId;
		/// <summary>
		/// The wire enum here is TypeOfClan from the clans model. An absent value reads as its 0
		/// member.
		/// </summary>
		[ProtoMember(5)] public TypeOfClan type;
		[ProtoMember(6)] public int requiredTrophies;
	}
}
