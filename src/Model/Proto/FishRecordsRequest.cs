using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class FishRecordsRequest
	{
		/// <summary>
		/// fishIds may be empty, and duplicates are sent as given.
		/// </summary>
		[ProtoMember(1)] public List<string> fishIds { get; } = new List<string>();
	}
}
