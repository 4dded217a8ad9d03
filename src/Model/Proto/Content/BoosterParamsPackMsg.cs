using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class BoosterParamsPackMsg
	{
		/// <summary>
		/// defaultParamsId is kept apart from the per-fishery and per-league lists; nothing here
		/// decides which one wins.
		/// </summary>
		[ProtoMember(1)] public string defaultParamsId = "";
		[ProtoMember(2)] public List<BoosterParamsForIdMsg> paramsForFishery { get; } = new List<BoosterParamsForIdMsg>();
		[ProtoMember(3)] public List<BoosterParamsForIdMsg> paramsForLeague { get; } = new List<BoosterParamsForIdMsg>();
	}
}
