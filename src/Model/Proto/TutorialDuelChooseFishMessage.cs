using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class TutorialDuelChooseFishMessage
	{
		[ProtoMember(1)] public PlayerProfile opponentProfile;
		/// <summary>
		/// Getter-only list, filled in place when decoded; never null.
		/// </summary>
		[ProtoMember(2)] public List<DuelSelectFishInfo> fishToChoose { get; } = new List<DuelSelectFishInfo>();
	}
}
