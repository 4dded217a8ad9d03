using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class Backpack
	{
		/// <summary>
		/// Four independent repeated fields; an absent one leaves its list empty, never null.
		/// </summary>
		[ProtoMember(1)] public List<Lure> lures { get; } = new List<Lure>();
		[ProtoMember(2)] public List<Booster> boosters { get; } = new List<Booster>();
		[ProtoMember(3)] public List<Buff> buffs { get; } = new List<Buff>();
		[ProtoMember(4)] public List<Rod> rods { get; } = new List<Rod>();
	}
}
