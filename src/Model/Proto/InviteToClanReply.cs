using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class InviteToClanReply
	{
		[ProtoMember(1)] public Status status;

		/// <summary>
		/// OK is the only member and is 0, so every decoded status reads as OK.
		/// </summary>
		public enum Status
		{
			OK = 0,
		}
	}
}
