using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ChallengeStatusRequest
	{
		/// <summary>
		/// autoLogin decodes as false both when sent false and when absent.
		/// </summary>
		[ProtoMember(1)] public bool autoLogin;
	}
}
