using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ChallengeMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string rewardsId = "";
		/// <summary>
		/// All three ids default to empty strings rather than null.
		/// </summary>
		[ProtoMember(3)] public string shopBundleId = "";
	}
}
