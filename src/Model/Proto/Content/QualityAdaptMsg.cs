using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class QualityAdaptMsg
	{
		[ProtoMember(1)] public int requiredStabilityLevel;
		[ProtoMember(2)] public float measureSeconds;
		/// <summary>
		/// Nothing enforces minFrameRate &lt;= maxFrameRate; both are taken as sent.
		/// </summary>
		[ProtoMember(3)] public float minFrameRate;
		[ProtoMember(4)] public float maxFrameRate;
	}
}
