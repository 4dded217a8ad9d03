using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class CanInvitePlayerReply
	{
		[ProtoMember(1)] public Status status;

		/// <summary>
		/// OK is 0; a reply without status reads as OK.
		/// </summary>
		public enum Status
		{
			OK = 0,
			ALREADY_INVITED = 1,
		}
	}
}
