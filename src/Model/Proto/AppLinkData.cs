using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class AppLinkData
	{
		/// <summary>
		/// All three strings default to empty, so an absent value and an empty value look the same.
		/// </summary>
		[ProtoMember(1)] public string url = "";
		[ProtoMember(2)] public string targetUrl = "";
		[ProtoMember(3)] public string referral = "";
	}
}
