using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class InAppPurchaseCompletedMessage
	{
		[ProtoMember(1)] public Result result;
		[ProtoMember(2)] public string itemId = "";
		[ProtoMember(3)] public RewardInfo reward;

		/// <summary>
		/// SUCCESS is 0, so an absent result reads as SUCCESS.
		/// </summary>
		public enum Result
		{
			SUCCESS = 0,
			DUPLICATED_RECEIPT = 1,
		}
	}
}
