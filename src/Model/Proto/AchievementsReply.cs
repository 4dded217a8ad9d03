using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class AchievementsReply
	{
		/// <summary>
		/// The list is get-only, so protobuf-net appends decoded items into this instance.
		/// </summary>
		[ProtoMember(1)] public List<AchievementInfo> achievements { get; } = new List<AchievementInfo>();
	}
}
