using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	/// <summary>
	/// Likes a message of the wall of the player's clan, or takes the like back; answered with a MyClanReply.
	/// </summary>
	[ProtoContract]
	public class LikeClanWallMessageRequest
	{
		[ProtoMember(1)] public long id;
	}
}
