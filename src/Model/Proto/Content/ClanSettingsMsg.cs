using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ClanSettingsMsg
	{
		[ProtoMember(1)] public int maxMembers;
		[ProtoMember(2)] public MinMaxMsg clanDescriptionLength;
		/// <summary>
		/// requiredTrophiesThreshold is a repeated int kept in the order received.
		/// </summary>
		[ProtoMember(3)] public List<int> requiredTrophiesThreshold { get; } = new List<int>();
	}
}
