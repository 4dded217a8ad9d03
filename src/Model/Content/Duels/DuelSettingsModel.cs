/*
 * Copies duel tuning values from a settings message into read-only properties. It also picks a
 * random waiting tip to show while waiting for an opponent.
 */
using Assets.Code.Model.Proto.Content;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Model.Content.Duels
{
	public class DuelSettingsModel
	{
		public string Id { get; }
		public int NumberOfWaitingBoosters { get; }
		public List<string> WaitingForOpponentTips { get; }
		public int FishChooseTimeout { get; }
		public bool ChatEnabled { get; }
		public float ChatShowTime { get; }
		public bool ShowOpponentFish { get; }
		public float OpponentFishShowTime { get; }
		public float OpponentShowFishingFailTime { get; }
		public float MinimalTimeBetweenChatMessages { get; }

		public float TimeToShowLureHand { get; }
		public int MaxLevelToShowLureHand { get; }

		public int MaxLevelToShowDuelButtonHint { get; }
		public int TimeToShowDuelButtonHint { get; }

		public int SecondsToDisplayButtonQuitDuel { get; }
		public bool AllowPrefferedFishery { get; }

		public DuelSettingsModel(DuelSettingsMsg msg)
		{
			Id = msg.id;
			NumberOfWaitingBoosters = msg.numberOfWaitingBoosters;
			WaitingForOpponentTips = msg.waitingForOpponentTips;
			FishChooseTimeout = msg.fishChooseTimeout;
			ChatEnabled = msg.duelChatEnabled;
			ChatShowTime = msg.duelChatShowTime;
			ShowOpponentFish = msg.showOpponentFish;
			OpponentFishShowTime = msg.opponentFishShowTime;
			MinimalTimeBetweenChatMessages = msg.duelChatMinimalTimeBetweenMessages;
			OpponentShowFishingFailTime = msg.opponentFishingFailShowTime;

			// Fixed in code; unlike every other value here, it is not read from the message.
			TimeToShowLureHand = 20.0f;

			MaxLevelToShowLureHand = msg.maxLevelToShowLureHand;

			MaxLevelToShowDuelButtonHint = msg.maxLevelToShowDuelButtonHint;
			TimeToShowDuelButtonHint = msg.timeToShowDuelButtonHint;

			SecondsToDisplayButtonQuitDuel = msg.secondsToDisplayButtonQuitDuel;
			AllowPrefferedFishery = msg.allowPrefferedFishery;
		}

		public string GetWaitingForOpponentTip()
		{
			// Unity's integer Random.Range excludes its upper bound, so with 3 tips the index is
			// 0, 1 or 2. An empty tip list gives Random.Range(0, 0), which returns 0, and the
			// indexer then throws ArgumentOutOfRangeException.
			return WaitingForOpponentTips[Random.Range(0, WaitingForOpponentTips.Count)];
		}
	}
}
