using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class Booster
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// Nothing here prevents two entries for the same fisheryId.
		/// </summary>
		[ProtoMember(2)] public List<BoosterForFishery> boostersForFisheries { get; } = new List<BoosterForFishery>();
	}
}
