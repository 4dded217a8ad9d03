using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class LinkSocialAccountRequest
	{
		/// <summary>
		/// socialId stays an empty string until the caller sets it.
		/// </summary>
		[ProtoMember(1)] public string socialId = "";
	}
}
