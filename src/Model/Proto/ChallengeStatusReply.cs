using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ChallengeStatusReply
	{
		[ProtoMember(1)] public State state;
		[ProtoMember(3)] public bool joined;
		[ProtoMember(5)] public int secondsLeft;

		/// <summary>
		/// DISABLED is 0, so a missing state decodes as disabled.
		/// </summary>
		public enum State
		{
			DISABLED = 0,
			WAITING = 1,
			ACTIVE = 2,
			FINISHED = 3,
		}
	}
}
