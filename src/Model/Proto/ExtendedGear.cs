using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ExtendedGear
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public bool isPremium;
		[ProtoMember(3)] public bool rodsFullyUnlocked;
		/// <summary>
		/// perks is never null, and an absent list decodes as empty. profficiencyPoints reads as 0
		/// when absent.
		/// </summary>
		[ProtoMember(4)] public List<PerkInSlot> perks { get; } = new List<PerkInSlot>();
		[ProtoMember(5)] public int profficiencyPoints;
	}
}
