/*
 * Central duel state: both players, the fishery, the player's lures and the remaining time, plus
 * parts (lure hint, chat, finish summary, tutorial and others) that react to updates. It is built
 * from whichever start message applies, or directly as finished from a clan duel result. Every
 * constructor chains to the base one, which registers and sets up the parts. Each message Update
 * locks the model and runs the parts' BeforeUpdate, OnUpdate and AfterUpdate in that order around
 * its own changes, then unlocks.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Content.Item.Booster;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Sockets;
using Assets.Code.Utils;

namespace Assets.Code.Model.Duels
{
	public class DuelModel : BaseUpdatableModel
	{
		private ContentModel content;
		private DuelModelPartsCollection parts;
		/// <summary>
		/// Remaining duel time as last set; EndTimestamp is derived from it.
		/// </summary>
		private int lifeTime;

		private List<LureModel> fishLures;

		/// <summary>
		/// Each accessor returns the registered part of that type, or null for a type never
		/// registered.
		/// </summary>
		public DuelLureHandModel LureHandModel => parts.Get<DuelLureHandModel>();
		public DuelChatModel Chat => parts.Get<DuelChatModel>();
		public DuelOpponentActionModel OpponentAction => parts.Get<DuelOpponentActionModel>();
		public DuelFinishModel DuelFinish => parts.Get<DuelFinishModel>();
		public DuelTutorialModel Tutorial => parts.Get<DuelTutorialModel>();
		public DuelShareModel Share => parts.Get<DuelShareModel>();
		public DuelBonusABOptionsModel AB_ShowBonus => parts.Get<DuelBonusABOptionsModel>();
		public DuelShowLureLevelABOptionsModel AB_ShowLureLevel => parts.Get<DuelShowLureLevelABOptionsModel>();
		public DuelSettingsModel Settings => content.DuelSettings;

		public DuelState State { get; private set; }
		public float? FullDuelTime { get; private set;}

		public int LifeTime
		{
			get { return lifeTime;}
			set 
			{
				// Recomputed on every set, so each status message re-anchors the end on the local
				// clock: 30 left at time 100 gives 130.
				EndTimestamp = Timer.TimeFromStart + value;
				UpdateValue(ref lifeTime, value);
			}
	}
		public DuelPlayerModel Player { get; private set; }
		public DuelPlayerModel Opponent { get; private set; }
		public FisheryContentModel FisheryModel { get; private set; }
		public List<FishContentModel> Fish { get; private set; }
		public List<LureModel> FishLures
		{
			get { return fishLures; }
			private set
			{
				fishLures = value;
				// Fish mirrors the lures' fish in the same order and is null when the lures are
				// null.
				Fish = fishLures?.Select(f => f.Fish).ToList();
			}
		}

		public DuelModel(ContentModel content)
		{
			this.content = content;
			parts = new DuelModelPartsCollection();
			parts.Register(new DuelLureHandModel());
			parts.Register(new DuelChatModel());
			parts.Register(new DuelOpponentActionModel());
			parts.Register(new DuelFinishModel());
			parts.Register(new DuelTutorialModel());
			parts.Register(new DuelBonusABOptionsModel());
			parts.Register(new DuelShareModel());
			parts.Register(new DuelShowLureLevelABOptionsModel());
			parts.Setup(Game.Instance, content, this);
			// Both stay null until a chained constructor or the finish update fills them.
			FishLures = null;
			Fish = null;
		}

		public DuelModel(ContentModel content, TutorialDuelStartMessage msg, PlayerProfileModel playerProfile, List<LureModel> fishLures) :
		this(content, DuelState.IN_PROGRESS, playerProfile, new PlayerProfileModel(msg.opponentProfile, content),
				msg.fisheryId, fishLures, msg.inDuelInfo.fishInDuelIds, new List<int>(), msg.inDuelInfo.lifeTime)
		{
		}

		public DuelModel(ContentModel content, AfterLoginDuelStatusMessage msg, FisheryContentModel fisheryModel, List<LureModel> fishLures, PlayerProfileModel opponentProfile, PlayerProfileModel playerProfile) :
		this(content, DuelState.IN_PROGRESS, playerProfile, opponentProfile,
				fisheryModel.Id, fishLures, msg.inDuelInfo.fishInDuelIds, msg.inDuelInfo.opponentLureLevels, msg.inDuelInfo.lifeTime)
		{
		}

		public DuelModel(ContentModel content, DuelStartMessage msg, List<LureModel> fishLures, DuelInitModel opponentModel, PlayerProfileModel playerProfile) :
		this(content, DuelState.IN_PROGRESS, playerProfile, opponentModel.Opponent,
				opponentModel.FisheryModel.Id, fishLures, msg.fishIds, msg.opponentLureLevels, msg.lifeTime)
		{
		}

		/// <summary>
		/// Builds an already finished duel from a clan result. Lures come from the current player's
		/// backpack, one for each scored fish, and both players take their scores straight from the
		/// message.
		/// </summary>
		public DuelModel(ClanDuelResult msg, ContentModel content) : this(content)
		{
			this.content = content;
			FishLures = msg.player.scores.ConvertAll(fishPts => Game.Instance.PlayerManager.Player.Backpack.GetLure(content.GetFish(fishPts.fishId).Lure.Id));
			var playerProfile = new PlayerProfileModel(msg.player.playerProfile, content);
			var opponentProfile = new PlayerProfileModel(msg.opponent.playerProfile, content);
			Player = new DuelPlayerModel(true, playerProfile, msg.player.scores.ConvertAll(fishInfo => fishInfo.fishId), msg.player.scores);
			Opponent = new DuelPlayerModel(false, opponentProfile, msg.opponent.scores.ConvertAll(fishInfo => fishInfo.fishId), msg.opponent.scores);

			Player.Opponent = Opponent;
			Opponent.Opponent = Player;
			Player.update += SignalUpdate;
			Opponent.update += SignalUpdate;

			FisheryModel = content.GetFishery(msg.fisheryId);
			State = DuelState.FINISHED;
		}

		/// <summary>
		/// Shared by the start constructors. Both players get the same fish list, the player's lure
		/// levels come from the lure matching each fish, and the opponent's levels come from the
		/// server.
		/// </summary>
		protected DuelModel(ContentModel content, DuelState state, PlayerProfileModel playerProfile, PlayerProfileModel opponentProfile,
						 string fisheryId, List<LureModel> fishLures, List<string> fishInDuelIds, List<int> opponentLureLevels, int lifeTime) : this(content)
		{
			FishLures = fishLures;
			FisheryModel = content.GetFishery(fisheryId);
			Player = new DuelPlayerModel(true, playerProfile, fishInDuelIds, null);
			Opponent = new DuelPlayerModel(false, opponentProfile, fishInDuelIds, null);

			// Levels follow the fish id order. With fish [a, b] and lures listed as [b, a], the
			// result is [a's ShowLevel, b's ShowLevel]. First throws if a fish id has no matching
			// lure.
			var playerLureLevels = fishInDuelIds.Select(fishId => fishLures.Where(lure => lure.Fish.Id == fishId).First().ShowLevel).ToList();
			// Each opponent level is raised by one, so a server 0 becomes 1.
			var opponentLureLevelsIndexFromZero = opponentLureLevels.Select(level => level + 1).ToList();

			Player.SetLureLevels(fishInDuelIds, playerLureLevels);
			Opponent.SetLureLevels(fishInDuelIds, opponentLureLevelsIndexFromZero);

			Player.Opponent = Opponent;
			Opponent.Opponent = Player;
			// A change in either player signals an update of the whole duel.
			Player.update += SignalUpdate;
			Opponent.update += SignalUpdate;

			LifeTime = lifeTime;
		}

		public void Update(DuelStatusMessage msg)
		{
			Lock();
			parts.BeforeUpdate();
			LifeTime = msg.lifeTime;
			// The first status message fixes the full duration, and later ones only move LifeTime;
			// the lure hint measures elapsed time from the two.
			if(!FullDuelTime.HasValue)
			{
				FullDuelTime = msg.lifeTime;
			}
			Player.Update(msg.playerFishScores);
			Opponent.Update(msg.opponentFishScores);
			parts.OnUpdate(msg);
			parts.AfterUpdate();
			Unlock();
		}
        
		/// <summary>
		/// Only the parts react here; players, state and time are untouched.
		/// </summary>
		public void Update(SendDuelResultToClanWallReply msg)
		{
			Lock();

			parts.BeforeUpdate();
			parts.OnUpdate(msg);
			parts.AfterUpdate();
			Unlock();
		}

		public void Update(DuelFinishedMessage msg, ClaimableRewardModel reward, ClaimableRewardModel duelReward, List<LureModel> fishLures, PlayerProfileModel playerProfile, ExtendedGearModel playerGear, RodModel playerRod)
		{
			Lock();
			parts.BeforeUpdate();

			var opponentProfile = new PlayerProfileModel(msg.opponentProfile, content);
			// The players are rebuilt with final scores, gear perks and rods, replacing the
			// in-progress objects; listeners are attached to the new ones below.
			Player = new DuelPlayerModel(true, playerProfile, msg.fishIds, msg.playerFishScores, playerGear.Perks, playerRod);
			Opponent = new DuelPlayerModel(
				false,
				opponentProfile,
				msg.fishIds, msg.opponentFishScores,
				BasePerkModel.CreateFromSimpleExtendedGearInfo(msg.opponentExtendedGearInfo, content),
				RodModel.CreateFromRodInfo(msg.opponentExtendedGearInfo.rod, content, checkIfUnlocked: true, playerLevel: opponentProfile.Level)
			);

			Player.Opponent = Opponent;
			Opponent.Opponent = Player;

			FisheryModel = content.GetFishery(msg.fisheryId);
			FishLures = fishLures;
			State = DuelState.FINISHED;

			Player.update += SignalUpdate;
			Opponent.update += SignalUpdate;

			// Parts run after State, players and lures are set, so they see the finished duel.
			parts.OnUpdate(msg, reward, duelReward);
			parts.AfterUpdate();
			SignalUpdate();
			Unlock();
		}

		public float EndTimestamp { get; private set; }
		public BoosterParamsContentModel TimedBoosterParamsContentModel { get; private set; }

		/// <summary>
		/// Stores the booster parameters and signals an update without running the parts.
		/// </summary>
		public void Update(BoosterParamsContentModel timedBoosterParamsContentModel)
		{
			TimedBoosterParamsContentModel = timedBoosterParamsContentModel;
			SignalUpdate();
		}
	}
}
