using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class PredefinedRodMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string rodId = "";
		/// <summary>
		/// Forced values per property id, with duplicates kept as received.
		/// </summary>
		[ProtoMember(3)] public List<ForcedPropertyMsg> properties { get; } = new List<ForcedPropertyMsg>();
		[ProtoMember(4)] public string offerTranslationId = "";
	}
}
