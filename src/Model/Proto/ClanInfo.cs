using System.Collections.Generic;
using Assets.Code.Model.Clans;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanInfo
	{
		[ProtoMember(1)] public int id;
		/// <summary>Not sent for a clan that does not exist, so it stays null.</summary>
		[ProtoMember(2)] public string name;
		[ProtoMember(3)] public string description = "";
		[ProtoMember(4)] public int avatarId;
		[ProtoMember(5)] public int countryId;
		[ProtoMember(6)] public TypeOfClan type;
		[ProtoMember(7)] public int requiredTrophies;
		[ProtoMember(8)] public int prestigePoints;
		[ProtoMember(9)] public int membersCount;
		/// <summary>Sent only with the clan's details (its info, the player's own clan), not in lists.</summary>
		[ProtoMember(10)] public List<ClanMemberInfo> members { get; } = new List<ClanMemberInfo>();
		[ProtoMember(11)] public string chestId = "";
		[ProtoMember(12)] public int chestPoints;
		[ProtoMember(13)] public int chestPointsRequired;
	}
}
