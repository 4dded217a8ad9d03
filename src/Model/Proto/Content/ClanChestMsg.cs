using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ClanChestMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// rewardId defaults to empty, so an unset one is not null.
		/// </summary>
		[ProtoMember(2)] public string rewardId = "";
	}
}
