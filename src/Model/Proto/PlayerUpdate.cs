using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class PlayerUpdate
	{
		/// <summary>
		/// backpack stays null when it is not sent, while the lists decode as empty.
		/// </summary>
		[ProtoMember(1)] public List<Resource> resources { get; } = new List<Resource>();
		[ProtoMember(2)] public Backpack backpack;
		[ProtoMember(3)] public List<StoryQuestInfo> storyQuests { get; } = new List<StoryQuestInfo>();
	}
}
