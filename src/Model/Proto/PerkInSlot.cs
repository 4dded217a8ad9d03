using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class PerkInSlot
	{
		[ProtoMember(1)] public string perkId = "";
		/// <summary>
		/// perkEffects is never null, and an empty list means no effects were sent.
		/// </summary>
		[ProtoMember(2)] public List<PerkEffectInfo> perkEffects { get; } = new List<PerkEffectInfo>();
	}
}
