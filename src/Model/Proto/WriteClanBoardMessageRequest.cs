using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class WriteClanBoardMessageRequest
	{
		/// <summary>
		/// message is not length-checked here; it starts empty, never null.
		/// </summary>
		[ProtoMember(1)] public string message = "";
	}
}
