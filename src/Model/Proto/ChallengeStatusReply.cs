using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ChallengeStatusReply
	{

		public enum State
		{
			DISABLED = 0,
		}
	}
}
