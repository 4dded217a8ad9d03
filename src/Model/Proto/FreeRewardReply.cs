using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class FreeRewardReply
	{
		/// <summary>
		/// An absent amount reads as 0, and freeRewardId stays empty.
		/// </summary>
		[ProtoMember(1)] public string freeRewardId = "";
		[ProtoMember(2)] public int amount;
	}
}
