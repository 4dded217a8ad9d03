using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class LinkSocialAccountReply
	{
		/// <summary>
		/// An absent linked flag reads as false, the same as an explicit false.
		/// </summary>
		[ProtoMember(1)] public bool linked;
	}
}
