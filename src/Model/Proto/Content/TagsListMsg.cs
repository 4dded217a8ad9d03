using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class TagsListMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// A List keeps duplicate tags as sent and does no de-duplication.
		/// </summary>
		[ProtoMember(2)] public List<string> tagsList { get; } = new List<string>();
	}
}
