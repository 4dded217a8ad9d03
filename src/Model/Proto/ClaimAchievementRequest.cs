using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClaimAchievementRequest
	{
		/// <summary>
		/// achievementId starts empty, so it is never null unless set to null.
		/// </summary>
		[ProtoMember(1)] public string achievementId = "";
	}
}
