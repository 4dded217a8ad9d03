using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class LockitLanguage
	{
		/// <summary>
		/// sentences may repeat an id, because a List keeps every entry.
		/// </summary>
		[ProtoMember(1)] public List<LockitSentence> sentences { get; } = new List<LockitSentence>();
	}
}
