using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class LoginReply
	{
		[ProtoMember(1)] public int playerId;
		[ProtoMember(2)] public string modelMD5 = "";
		[ProtoMember(3)] public List<string> absinthePatches { get; } = new List<string>();
		[ProtoMember(4)] public List<LockitSentence> lockits { get; } = new List<LockitSentence>();
		[ProtoMember(5)] public bool isHttpLockitSupported;
		[ProtoMember(6)] public bool isClientLockitSupported;
		[ProtoMember(7)] public string supportedLanguage = "";
		[ProtoMember(8)] public string lockitHash = "";
	}
}
