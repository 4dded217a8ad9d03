using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class FishRecordsReply
	{
		/// <summary>
		/// records keep wire order, and an empty list means none were returned.
		/// </summary>
		[ProtoMember(1)] public List<FishRecordInfo> records { get; } = new List<FishRecordInfo>();
	}
}
