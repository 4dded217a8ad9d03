using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class OpenTimedBoosterReply
	{
		/// <summary>
		/// index uses tag 1, the same tag as OpenTimedBoosterRequest.index.
		/// </summary>
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public int timeToOpen;
	}
}
