using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class StartMatchingReply
	{
		[ProtoMember(1)] public Status status;

		/// <summary>
		/// OK is 0, so an absent status decodes as OK.
		/// </summary>
		public enum Status
		{
			OK = 0,
			LOCKED = 1,
		}
	}
}
