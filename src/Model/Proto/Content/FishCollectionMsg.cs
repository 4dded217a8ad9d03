using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class FishCollectionMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		/// <summary>
		/// Entries keep wire order, and duplicates are kept because nothing here removes them.
		/// </summary>
		[ProtoMember(3)] public List<string> fishIds { get; } = new List<string>();
		[ProtoMember(4)] public List<FishCollectionLevelMsg> levels { get; } = new List<FishCollectionLevelMsg>();
	}
}
