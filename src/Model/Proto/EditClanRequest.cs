using Assets.Code.Model.Clans;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class EditClanRequest
	{
		/// <summary>
		/// This is CreateClanRequest without name, so every tag here is one lower than the matching
		/// field there.
		/// </summary>
		[ProtoMember(1)] public string description = "";
		[ProtoMember(2)] public int avatarId;
		[ProtoMember(3)] public int countryId;
		[ProtoMember(4)] public TypeOfClan type;
		[ProtoMember(5)] public int requiredTrophies;
	}
}
