using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class LevelMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// Absent values read as 0, and nothing here keeps order unique across levels.
		/// </summary>
		[ProtoMember(2)] public int expNeeded;
		[ProtoMember(3)] public int order;
		[ProtoMember(4)] public string rewardId = "";
	}
}
