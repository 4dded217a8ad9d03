using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class DuelSettingsMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public int numberOfWaitingBoosters;
		/// <summary>
		/// waitingForOpponentTips keeps wire order and is never null.
		/// </summary>
		[ProtoMember(3)] public List<string> waitingForOpponentTips { get; } = new List<string>();
		[ProtoMember(4)] public int fishChooseTimeout;
		[ProtoMember(5)] public bool duelChatEnabled;
		/// <summary>
		/// The show times and the minimal gap between messages are floats; fishChooseTimeout and
		/// the hint limits are ints.
		/// </summary>
		[ProtoMember(6)] public float duelChatShowTime;
		[ProtoMember(7)] public bool showOpponentFish;
		[ProtoMember(8)] public float opponentFishShowTime;
		[ProtoMember(9)] public float duelChatMinimalTimeBetweenMessages;
		[ProtoMember(10)] public float opponentFishingFailShowTime;
		[ProtoMember(11)] public int maxLevelToShowLureHand;
		[ProtoMember(12)] public int maxLevelToShowDuelButtonHint;
		[ProtoMember(13)] public int timeToShowDuelButtonHint;
		[ProtoMember(14)] public int secondsToDisplayButtonQuitDuel;
		/// <summary>
		/// allowPrefferedFishery, like every bool here, decodes as false when absent.
		/// </summary>
		[ProtoMember(15)] public bool allowPrefferedFishery;
	}
}
