using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClaimStoryQuestRequest
	{
		/// <summary>
		/// forceFinish defaults to false, which is also what an absent field decodes to.
		/// </summary>
		[ProtoMember(1)] public bool forceFinish;
	}
}
