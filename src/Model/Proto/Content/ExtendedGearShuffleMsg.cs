using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ExtendedGearShuffleMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public int amount;
		[ProtoMember(3)] public bool freeIfEmpty;
		/// <summary>
		/// Stays null when the sender omits it, so check it before reading prices.
		/// </summary>
		[ProtoMember(4)] public PriceModelMsg price;
	}
}
