using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class StoryQuestInfo
	{
		[ProtoMember(1)] public string fisheryId = "";
		[ProtoMember(2)] public int completedQuests;
		/// <summary>
		/// progress is a float kept apart from the completedQuests count.
		/// </summary>
		[ProtoMember(3)] public float progress;
	}
}
