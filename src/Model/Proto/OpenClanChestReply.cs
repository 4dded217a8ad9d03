using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class OpenClanChestReply
	{
		/// <summary>Null when the chest is not full yet or the player has opened it already.</summary>
		[ProtoMember(1)] public RewardInfo reward;
	}
}
