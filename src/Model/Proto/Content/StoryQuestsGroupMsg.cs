using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class StoryQuestsGroupMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// storyQuests keeps wire order, which is separate from each quest's own order field.
		/// </summary>
		[ProtoMember(2)] public List<StoryQuestMsg> storyQuests { get; } = new List<StoryQuestMsg>();
	}
}
