using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ActivationElementCollectionInfo
	{
		[ProtoMember(1)] public Type type;
		[ProtoMember(2)] public List<Lock> elements { get; } = new List<Lock>();

		/// <summary>
		/// Enum numbers are wire values; an unset type decodes as LURES (0).
		/// </summary>
		public enum Type
		{
			LURES = 0,
			FISH = 1,
		}
	}
}
