using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ClanEventIntervalMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// goals keeps wire order and is never null.
		/// </summary>
		[ProtoMember(2)] public List<ClanEventGoalMsg> goals { get; } = new List<ClanEventGoalMsg>();
		[ProtoMember(3)] public string title = "";
	}
}
