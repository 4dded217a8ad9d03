using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class RewardedAdMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// A missing type reads as FISHING_REWARD_MULTIPLIER, the zero member.
		/// </summary>
		[ProtoMember(2)] public RewardedAdTypeEnumProto type;
		[ProtoMember(3)] public AssetBundleEntryMsg largeIcon;
		[ProtoMember(4)] public List<RewardedAdParameterMsg> parameters { get; } = new List<RewardedAdParameterMsg>();
	}
}
