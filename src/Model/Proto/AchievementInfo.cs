using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class AchievementInfo
	{
		/// <summary>
		/// id starts empty rather than null, so an absent id needs no null check.
		/// </summary>
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public int level;
		[ProtoMember(3)] public int progress;
	}
}
