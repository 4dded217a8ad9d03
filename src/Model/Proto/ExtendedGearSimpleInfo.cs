using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ExtendedGearSimpleInfo
	{
		[ProtoMember(1)] public bool isPremium;
		/// <summary>
		/// rod stays null when absent, while perkInfo is an empty list instead.
		/// </summary>
		[ProtoMember(2)] public List<PerkInSlot> perkInfo { get; } = new List<PerkInSlot>();
		[ProtoMember(3)] public RodInfo rod;
	}
}
