using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClaimTimedBoosterReply
	{
		[ProtoMember(1)] public RewardInfo reward;
		/// <summary>
		/// Holds a single TimedBoosterInfo message, null when the reply omits it.
		/// </summary>
		[ProtoMember(2)] public TimedBoosterInfo timedBoosters;
	}
}
