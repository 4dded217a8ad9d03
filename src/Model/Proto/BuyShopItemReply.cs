using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class BuyShopItemReply
	{
		[ProtoMember(1)] public Status status;
		[ProtoMember(2)] public RewardInfo reward;
		[ProtoMember(3)] public PlayerUpdate player;

		/// <summary>
		/// OK is 0, so a reply missing status decodes as success.
		/// </summary>
		public enum Status
		{
			OK = 0,
			NOT_ENOUGH_RESOURCES = 1,
			UNKNOWN_ITEM = 2,
		}
	}
}
