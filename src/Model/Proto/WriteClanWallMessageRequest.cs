using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	/// <summary>
	/// A chat line for the wall of the player's clan; answered with a MyClanReply.
	/// </summary>
	[ProtoContract]
	public class WriteClanWallMessageRequest
	{
		[ProtoMember(1)] public string text = "";
	}
}
