using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class LoginReply
	{
		/// <summary>
		/// The nested messages profile, backpack, extendedGears, equipment and timedBoosters stay
		/// null when absent. Every list field is created empty and is never null.
		/// </summary>
		[ProtoMember(1)] public int playerId;
		[ProtoMember(2)] public string modelMD5 = "";
		[ProtoMember(3)] public List<string> absinthePatches { get; } = new List<string>();
		/// <summary>
		/// lockits uses the same LockitSentence type as LockitLanguage.sentences.
		/// </summary>
		[ProtoMember(4)] public List<LockitSentence> lockits { get; } = new List<LockitSentence>();
		[ProtoMember(5)] public bool isHttpLockitSupported;
		[ProtoMember(6)] public bool isClientLockitSupported;
		[ProtoMember(7)] public string supportedLanguage = "";
		[ProtoMember(8)] public string lockitHash = "";
		[ProtoMember(9)] public PlayerProfile profile;
		[ProtoMember(10)] public Backpack backpack;
		[ProtoMember(11)] public ExtendedGearsInfo extendedGears;
		[ProtoMember(12)] public List<ActivationElementCollectionInfo> activationElements { get; } = new List<ActivationElementCollectionInfo>();
		[ProtoMember(13)] public Equipment equipment;
		[ProtoMember(14)] public TimedBoosterInfo timedBoosters;
		[ProtoMember(15)] public List<TimeLimitedLureInfo> timeLimitedLures { get; } = new List<TimeLimitedLureInfo>();
		[ProtoMember(16)] public List<Resource> resources { get; } = new List<Resource>();
		[ProtoMember(17)] public List<StoryQuestInfo> storyQuests { get; } = new List<StoryQuestInfo>();
	}
}
