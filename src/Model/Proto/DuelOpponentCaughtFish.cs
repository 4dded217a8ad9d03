using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class DuelOpponentCaughtFish
	{
		[ProtoMember(1)] public string fishId = "";
		[ProtoMember(2)] public int fishPoints;
		/// <summary>
		/// buffs and perks are never null; an empty list means none were sent.
		/// </summary>
		[ProtoMember(3)] public List<string> buffs { get; } = new List<string>();
		[ProtoMember(4)] public List<PerkInSlot> perks { get; } = new List<PerkInSlot>();
	}
}
