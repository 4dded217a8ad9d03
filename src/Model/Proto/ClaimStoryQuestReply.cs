using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClaimStoryQuestReply
	{
		/// <summary>
		/// Same field types and tags as ClaimFishCollectionReply: success, reward and player on
		/// tags 1 to 3.
		/// </summary>
		[ProtoMember(1)] public bool success;
		[ProtoMember(2)] public RewardInfo reward;
		[ProtoMember(3)] public PlayerUpdate player;
	}
}
