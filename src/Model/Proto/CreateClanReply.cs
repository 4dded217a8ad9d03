using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class CreateClanReply
	{
		[ProtoMember(1)] public Status status;

		/// <summary>
		/// The enum values are wire numbers. OK is 0, so an absent status reads as OK.
		/// </summary>
		public enum Status
		{
			OK = 0,
			NAME_TAKEN = 1,
			ALREADY_IN_CLAN = 2,
		}
	}
}
