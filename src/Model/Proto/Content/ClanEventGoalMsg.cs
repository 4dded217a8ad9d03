using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ClanEventGoalMsg
	{
		[ProtoMember(1)] public ClanEventGoalTypeEnumProto goalType;
		[ProtoMember(2)] public string id = "";
		/// <summary>
		/// The @ prefix only escapes the C# keyword; the member is still named params.
		/// </summary>
		[ProtoMember(3)] public List<ClanEventGoalParamMsg> @params { get; } = new List<ClanEventGoalParamMsg>();
		[ProtoMember(4)] public string description = "";
		[ProtoMember(5)] public string additionalDescription = "";
	}
}
