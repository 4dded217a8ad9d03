using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class SelectDuelFishMessage
	{
		[ProtoMember(1)] public string fisheryId = "";
		/// <summary>
		/// Unlike the strings and the list, opponentProfile stays null when the message omits it.
		/// </summary>
		[ProtoMember(2)] public PlayerProfile opponentProfile;
		[ProtoMember(3)] public List<DuelSelectFishInfo> fish { get; } = new List<DuelSelectFishInfo>();
		[ProtoMember(4)] public int timeForChoose;
	}
}
