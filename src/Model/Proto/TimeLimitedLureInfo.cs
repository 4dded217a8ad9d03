using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class TimeLimitedLureInfo
	{
		[ProtoMember(1)] public string lureId = "";
		/// <summary>
		/// secondsLeft is a whole number of seconds, held as an int.
		/// </summary>
		[ProtoMember(2)] public int secondsLeft;
	}
}
