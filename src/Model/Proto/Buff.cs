using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class Buff
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// amount is long here, while BoosterForFishery.amount is int.
		/// </summary>
		[ProtoMember(2)] public long amount;
		[ProtoMember(3)] public bool equippable;
	}
}
