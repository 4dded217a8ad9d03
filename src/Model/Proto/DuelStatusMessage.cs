using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class DuelStatusMessage
	{
		[ProtoMember(1)] public int lifeTime;
		/// <summary>
		/// The player and opponent scores share one element type. Only tags 2 and 3 separate the
		/// sides, so swapping the tags swaps the sides.
		/// </summary>
		[ProtoMember(2)] public List<DuelFishScore> playerFishScores { get; } = new List<DuelFishScore>();
		[ProtoMember(3)] public List<DuelFishScore> opponentFishScores { get; } = new List<DuelFishScore>();
		[ProtoMember(4)] public List<string> opponentChats { get; } = new List<string>();
	}
}
