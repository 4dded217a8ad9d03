using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanDuelPlayerResult
	{
		[ProtoMember(1)] public PlayerProfile playerProfile;
		/// <summary>
		/// scores keeps wire order and duplicates, and is never null.
		/// </summary>
		[ProtoMember(2)] public List<DuelFishScore> scores { get; } = new List<DuelFishScore>();
	}
}
