using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class FishRankingReply
	{
		/// <summary>
		/// player stays null when absent, while entries decodes as an empty list.
		/// </summary>
		[ProtoMember(1)] public List<FishRecordInfo> entries { get; } = new List<FishRecordInfo>();
		[ProtoMember(2)] public FishRecordInfo player;
	}
}
