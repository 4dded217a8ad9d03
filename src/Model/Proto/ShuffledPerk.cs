using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ShuffledPerk
	{
		[ProtoMember(1)] public string shuffledId = "";
		/// <summary>
		/// info stays null when absent; only shuffledId has a non-null default.
		/// </summary>
		[ProtoMember(2)] public PerkInSlot info;
	}
}
