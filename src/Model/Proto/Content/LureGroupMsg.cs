using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class LureGroupMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public FisheryConditionMsg fishery;
		[ProtoMember(3)] public int amount;
		/// <summary>
		/// Filled in place during deserialization, so merging payloads appends entries rather than
		/// replacing them.
		/// </summary>
		[ProtoMember(4)] public List<GuaranteedRankMsg> guaranteedRanks { get; } = new List<GuaranteedRankMsg>();
	}
}
