/*
 * Holds the end-of-duel summary, copied in OnUpdate from the server's finish message and the two
 * rewards passed alongside it. It covers trophies and leagues before and after, anchors earned,
 * the opponent-cancel and bot flags, and chest eligibility. League ids and the booster id are
 * resolved through the content model, and the message result is mapped onto the client's
 * winning-status enum.
 */
using System;
using UnityEngine;
using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Content.Duels;
using Dallato;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Player;
using Assets.Code.Sockets;
using Assets.Code.Utils;
using Assets.Code.Model.Proto;


namespace Assets.Code.Model.Duels
{
	public class DuelFinishModel : DuelModelPart
	{
		public DuelWinningStatus Result { get; private set; }
		public int PreviousThropies { get; private set; }
		public int FinishThropies { get; private set; }
		public LeagueContentModel PreviousLeague { get; private set; }
		public LeagueContentModel FinishLeague { get; private set; }
		public bool ReachLevel { get; private set; }
		public int EarnedAnchors { get; private set; }
        public int EarnedClanAnchors { get; private set; }
        public int GainTrophies { get; private set; }
		public bool OpponentCanceled { get; private set; }
		public ClaimableRewardModel Reward { get; private set; }
		public ClaimableRewardModel DuelReward { get; private set; }
		public uint ScReward { get; private set; }
		public string TimedBoosterId { get; private set; }
		/// <summary>
		/// Looked up in content on each read from the stored id; null while no duel reward with a
		/// timed booster has been seen.
		/// </summary>
		public TimedBoosterContentModel Booster => TimedBoosterId == null ? null : Content.GetTimedBooster(TimedBoosterId);
		public bool CanParticipateInChest { get; private set; }
		public bool AgainstBot { get; private set; }

		public override void OnUpdate(DuelFinishedMessage msg, ClaimableRewardModel reward, ClaimableRewardModel duelReward)
		{
			base.OnUpdate(msg, reward, duelReward);
			Result = Convert(msg.result);
			PreviousThropies = msg.previousThropies;
			FinishThropies = msg.finishThropies;
            PreviousLeague = Content.GetLeague(msg.previousLeague);
            FinishLeague = Content.GetLeague(msg.finishLeague);
			ReachLevel = msg.reachLimit;
			EarnedAnchors = msg.playerEarnedAnchors;
            EarnedClanAnchors = msg.playerEarnedClanAnchors;
            GainTrophies = msg.gainTrophies;
			OpponentCanceled = msg.opponentCanceled;
			Reward = reward;
            // SC of the general reward, or 0 when the reward is null.
            ScReward = (uint)(reward?.SC ?? 0);
            DuelReward = duelReward;
			// The id is taken from the duel reward only when it carries a timed booster.
			if(duelReward != null && duelReward.TimedBooster != null)
				TimedBoosterId = duelReward.TimedBooster.Id;
            CanParticipateInChest = msg.canParticipateInchest;
            // When the message leaves the bot flag unspecified, the duel counts as against a bot.
            AgainstBot = msg.againstBotSpecified ? msg.againstBot : true;
        }

		/// <summary>
		/// Only the two winning results map directly; any other value, including ones added to the
		/// enum later, becomes DRAW.
		/// </summary>
		private DuelWinningStatus Convert(DuelResult result)
		{
			switch(result)
			{
				case DuelResult.PLAYER_WINNING:
					return DuelWinningStatus.PLAYER_WINNING;
				case DuelResult.OPPONENT_WINNING:
					return DuelWinningStatus.OPPONENT_WINNING;
				default:
					return DuelWinningStatus.DRAW;
			}
		}
	}
}
