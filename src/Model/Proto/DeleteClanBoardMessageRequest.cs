using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class DeleteClanBoardMessageRequest
	{
		/// <summary>
		/// id is an int here, unlike the string ids of the content messages.
		/// </summary>
		[ProtoMember(1)] public int id;
	}
}
