using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class AchievementMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string titleTranslationId = "";
		/// <summary>
		/// Levels arrive in wire order; each entry's order field is separate from that order.
		/// </summary>
		[ProtoMember(3)] public List<AchievementLevelMsg> achievementLevels { get; } = new List<AchievementLevelMsg>();
	}
}
