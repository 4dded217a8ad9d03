using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class DeleteClanBoardMessageReply
	{
		/// <summary>
		/// An absent deleted flag reads as false, the same as an explicit false.
		/// </summary>
		[ProtoMember(1)] public bool deleted;
	}
}
