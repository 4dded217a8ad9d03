using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class DuelStartMessage
	{
		/// <summary>
		/// fishIds and opponentLureLevels are separate lists, and nothing here keeps their lengths
		/// equal.
		/// </summary>
		[ProtoMember(1)] public List<string> fishIds { get; } = new List<string>();
		[ProtoMember(2)] public List<int> opponentLureLevels { get; } = new List<int>();
		[ProtoMember(3)] public int lifeTime;
	}
}
