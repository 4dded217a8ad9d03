using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// Missing string fields come back as empty strings, not null, because of the initializers.
	/// </summary>
	[ProtoContract]
	public class FishCollectionLevelMsg
	{
		[ProtoMember(1)] public string rewardId = "";
		[ProtoMember(2)] public string size = "";
	}
}
