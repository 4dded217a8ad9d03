using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class LoginRequest
	{
		[ProtoMember(1)] public string authId = "";
		/// <summary>
		/// deviceInfo stays null unless it is set, and the string fields start empty. platform
		/// defaults to ANDROID because that member is 0.
		/// </summary>
		[ProtoMember(2)] public DeviceInfo deviceInfo;
		[ProtoMember(3)] public string osVersion = "";
		[ProtoMember(4)] public string facebookUserId = "";
		[ProtoMember(5)] public string osType = "";
		[ProtoMember(6)] public string language = "";
		[ProtoMember(7)] public string modelHash = "";
		[ProtoMember(8)] public string fbAccessToken = "";
		[ProtoMember(9)] public PlatformEnumProto platform;
		[ProtoMember(10)] public bool requestLockits;
		[ProtoMember(11)] public string lockitHash = "";
		[ProtoMember(12)] public string defaultLockitHash = "";
		[ProtoMember(13)] public List<AppLinkData> appLinkData { get; } = new List<AppLinkData>();
	}
}
