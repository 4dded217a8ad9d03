using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class DuelFinishedMessage
	{
		[ProtoMember(1)] public DuelResult result;
		[ProtoMember(2)] public string fisheryId = "";
		[ProtoMember(3)] public PlayerProfile opponentProfile;
		[ProtoMember(4)] public List<string> fishIds { get; } = new List<string>();
		[ProtoMember(5)] public List<DuelFishScore> playerFishScores { get; } = new List<DuelFishScore>();
		[ProtoMember(6)] public List<DuelFishScore> opponentFishScores { get; } = new List<DuelFishScore>();
		[ProtoMember(7)] public ExtendedGearSimpleInfo opponentExtendedGearInfo;
		[ProtoMember(8)] public int previousThropies;
		[ProtoMember(9)] public int finishThropies;
		[ProtoMember(10)] public string previousLeague = "";
		[ProtoMember(11)] public string finishLeague = "";
		[ProtoMember(12)] public bool reachLimit;
		[ProtoMember(13)] public int playerEarnedAnchors;
		[ProtoMember(14)] public int playerEarnedClanAnchors;
		[ProtoMember(15)] public int gainTrophies;
		[ProtoMember(16)] public bool opponentCanceled;
		[ProtoMember(17)] public bool canParticipateInchest;
		/// <summary>
		/// Only againstBot keeps presence. The nullable backing field lets againstBotSpecified tell
		/// an absent tag 18 apart from an explicit false.
		/// </summary>
		private bool? _againstBot;
		[ProtoMember(18)] public bool againstBot { get { return _againstBot ?? default(bool); } set { _againstBot = value; } }
		/// <summary>
		/// Setting againstBotSpecified to false clears the value; setting it to true does nothing.
		/// The getter still returns false while the value is unset.
		/// </summary>
		public bool againstBotSpecified { get { return _againstBot != null; } set { if (!value) _againstBot = null; } }
		[ProtoMember(19)] public RewardInfo reward;
		[ProtoMember(20)] public RewardInfo duelReward;
		[ProtoMember(21)] public TimedBoosterInfo timedBoosters;
		[ProtoMember(22)] public DuelBoosterInfo duelBoosterInfo;
	}
}
