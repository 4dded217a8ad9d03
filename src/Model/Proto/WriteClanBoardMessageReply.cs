using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class WriteClanBoardMessageReply
	{
		/// <summary>The message as kept, with its id; null when the player may not write.</summary>
		[ProtoMember(1)] public ClanBoardMsg message;
	}
}
