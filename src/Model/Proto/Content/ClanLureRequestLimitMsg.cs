using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ClanLureRequestLimitMsg
	{
		/// <summary>
		/// rarity is a string rather than an enum, and an absent one reads as empty.
		/// </summary>
		[ProtoMember(1)] public string rarity = "";
		[ProtoMember(2)] public int requestAmount;
	}
}
