using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class BoosterParamsMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public List<LureGroupMsg> lureGroups { get; } = new List<LureGroupMsg>();
		[ProtoMember(3)] public List<GuaranteedLureMsg> guaranteedLures { get; } = new List<GuaranteedLureMsg>();
		[ProtoMember(4)] public List<PackElementMsg> boosterElements { get; } = new List<PackElementMsg>();
		/// <summary>
		/// draftAmount is a plain int that reads 0 when absent.
		/// </summary>
		[ProtoMember(5)] public int draftAmount;
		/// <summary>
		/// rodGroup is a single message and is null if not sent, unlike the lists, which are never
		/// null.
		/// </summary>
		[ProtoMember(6)] public RodGroupMsg rodGroup;
	}
}
