using System;
using System.Collections.Generic;
using Assets.Code.Enums.Duels;
using Assets.Code.Managers.Network;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Duels;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Ranking;
using Assets.Code.Utils;

namespace Assets.Code.Managers.DuelsManager
{
	/// <summary>
	/// The duel: matching, then the messages the server pushes as the duel goes (the opponent and the
	/// fish to choose from, the start, the status, the opponent's catches, the finish), which build
	/// InitModel and Model and keep Model up to date. Also the duel rankings and the timed boosters
	/// that duels win.
	/// </summary>
	public class DuelsManager : AbstractGameManager
	{
		/// <summary>
		/// The server has taken the player into matching.
		/// </summary>
		public event Action matchStarted;

		/// <summary>
		/// The tutorial duel has started; Model and InitModel hold it.
		/// </summary>
		public event Action tutorialEnterToDuel;

		/// <summary>
		/// The server has found the opponent; InitModel holds the duel to choose the fish for.
		/// </summary>
		public event Action opponentFound;

		/// <summary>
		/// The server has started the duel; Model holds it.
		/// </summary>
		public event Action duelStarted;

		public DuelInitModel InitModel { get; private set; }

		public DuelModel Model { get; private set; }

		public ReconnectState Reconnect { get; private set; }

		/// <summary>
		/// Counts the league changes since the player last looked at the rankings.
		/// </summary>
		public SimpleAmountNotification RankingNotification { get; private set; }

		private PlayerModel Player
		{
			get { return Game.PlayerManager.Player; }
		}

		private void Awake()
		{
			RankingNotification = new SimpleAmountNotification(0);
		}

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			Listen<SelectDuelFishMessage>(OnSelectFish);
			Listen<DuelStartMessage>(OnDuelStart);
			Listen<DuelStatusMessage>(OnDuelStatus);
			Listen<DuelOpponentCaughtFish>(OnOpponentCaughtFish);
			Listen<DuelOpponentFailedFishing>(OnOpponentFailedFishing);
			Listen<DuelFinishedMessage>(OnDuelFinished);
			Listen<TutorialDuelStartMessage>(OnTutorialDuelStart);
			Listen<AfterLoginDuelStatusMessage>(OnAfterLoginDuelStatus);
		}

		private void Listen<T>(Action<T> handler)
		{
			ResponseListener<T>.ResponseAfterPlayerInit(handler, Game.PlayerManager, Game.ConnectionManager);
		}

		/// <summary>
		/// Matching in the fishery the server picks. onLocked runs when duels are locked for the player.
		/// </summary>
		public void StartMatching(Action onLocked)
		{
			SendStartMatching(null, onLocked);
		}

		/// <summary>
		/// Matching in the given fishery; null lets the server pick.
		/// </summary>
		public void StartMatching(string fisheryId)
		{
			SendStartMatching(fisheryId, null);
		}

		private void SendStartMatching(string fisheryId, Action onLocked)
		{
			Game.ConnectionManager.SendDataAndRegister<StartMatchingRequest, StartMatchingReply>(new StartMatchingRequest { fisheryId = fisheryId ?? "" }, reply =>
			{
				if (reply.status == StartMatchingReply.Status.OK)
				{
					matchStarted?.Invoke();
				}
				else
				{
					onLocked?.Invoke();
				}
			});
		}

		private void OnSelectFish(SelectDuelFishMessage msg)
		{
			InitModel = new DuelInitModel(msg, Content);
			opponentFound?.Invoke();
		}

		private void OnDuelStart(DuelStartMessage msg)
		{
			Model = new DuelModel(Content, msg, GetLures(msg.fishIds), InitModel, Player.Profile);
			duelStarted?.Invoke();
		}

		private void OnTutorialDuelStart(TutorialDuelStartMessage msg)
		{
			InitModel = new DuelInitModel(msg, Content);
			Model = new DuelModel(Content, msg, Player.Profile, GetLures(msg.inDuelInfo.fishInDuelIds));
			tutorialEnterToDuel?.Invoke();
		}

		/// <summary>
		/// The duel the player was in when the game logged in again: still choosing fish, or under way.
		/// </summary>
		private void OnAfterLoginDuelStatus(AfterLoginDuelStatusMessage msg)
		{
			InitModel = new DuelInitModel(msg, Content);
			if (msg.inDuelInfo != null)
			{
				Model = new DuelModel(Content, msg, InitModel.FisheryModel, GetLures(msg.inDuelInfo.fishInDuelIds), InitModel.Opponent, Player.Profile);
				Reconnect = ReconnectState.InDuel;
			}
			else
			{
				Reconnect = ReconnectState.ChoosingFish;
			}
		}

		private void OnDuelStatus(DuelStatusMessage msg)
		{
			Model.Update(msg);
		}

		private void OnOpponentCaughtFish(DuelOpponentCaughtFish msg)
		{
			Model.OpponentAction.NotifyOpponentAction(new OpponentFishingAction(Game, msg));
		}

		private void OnOpponentFailedFishing(DuelOpponentFailedFishing msg)
		{
			Model.OpponentAction.NotifyOpponentAction(new OpponentFishingAction());
		}

		/// <summary>
		/// The result the server computed. A finish for a duel this game did not see start (it ended
		/// while the player was away) is shown after the login.
		/// </summary>
		private void OnDuelFinished(DuelFinishedMessage msg)
		{
			if (Model == null || Model.State == DuelState.FINISHED)
			{
				Model = new DuelModel(Content);
				Reconnect = ReconnectState.AfterDuel;
			}
			ClaimableRewardModel reward = msg.reward == null ? null : Game.RewardManager.Create(msg.reward);
			ClaimableRewardModel duelReward = msg.duelReward == null ? null : Game.RewardManager.Create(msg.duelReward);
			Model.Update(msg, reward, duelReward, GetLures(msg.fishIds), Player.Profile, Player.Equipment.ExtendedGearModel, Player.Equipment.EquippedRod);
			if (msg.timedBoosters != null)
			{
				UpdateTimedBoosters(msg.timedBoosters);
			}
			if (msg.duelBoosterInfo != null)
			{
				Game.DuelBoosterManager.DuelBoosterInfoModel.Update(msg.duelBoosterInfo);
			}
			if (msg.previousLeague != msg.finishLeague)
			{
				RankingNotification.SetAmount(RankingNotification.Amount + 1);
			}
		}

		public void NotiftyReconnectProcessed()
		{
			Reconnect = ReconnectState.None;
		}

		/// <summary>
		/// Makes the first lure of the duel the equipped one, and goes on once the equipment is loaded.
		/// </summary>
		public void ChangeFisheryAndEquipInitialLure(Action onDone)
		{
			Player.Equipment.LureModel = Model.FishLures[0];
			Game.EquipmentManager.UpdateEquipment();
			Game.EquipmentManager.WaitForEquipment(onDone);
		}

		/// <summary>
		/// The player's lure for each fish of the duel.
		/// </summary>
		private List<LureModel> GetLures(List<string> fishIds)
		{
			return fishIds.ConvertAll(fishId => Player.Backpack.GetLure(Content.GetFish(fishId).Lure.Id));
		}

		/// <summary>
		/// The first download of a window (model null) makes the model and asks for the previous league
		/// too; each download fills the list of its mode.
		/// </summary>
		public void GetRanking(ref DuelRankingModel model, DuelRankDownloadModel mode, bool first, Action<DuelRankingModel> onReply)
		{
			if (model == null)
			{
				model = new DuelRankingModel();
			}
			DuelRankingModel ranking = model;
			var request = new DuelRankingRequest { country = mode == DuelRankDownloadModel.COUNTRY, withPreviousLeague = first };
			Game.ConnectionManager.SendDataAndRegister<DuelRankingRequest, DuelRankingReply>(request, reply =>
			{
				ranking.Update(mode, reply, Content);
				onReply(ranking);
			});
		}

		public void GetFriendsRanking(Action<FriendsRankingModel> onReply)
		{
			Game.ConnectionManager.SendDataAndRegister<FriendsRankingRequest, FriendsRankingReply>(new FriendsRankingRequest(), reply =>
			{
				onReply(new FriendsRankingModel(reply, Content));
			});
		}

		public void NotifyRankingVisited()
		{
			RankingNotification.SetAmount(0);
		}

		/// <summary>
		/// Starts opening the timed booster in the slot; the server tells which booster is opening and
		/// for how long.
		/// </summary>
		public void OpenTimedBooster(int index)
		{
			Game.ConnectionManager.SendDataAndRegister<OpenTimedBoosterRequest, OpenTimedBoosterReply>(new OpenTimedBoosterRequest { index = index }, reply =>
			{
				Player.TimedBoosters.UpdateOnStartOpeningBooster(reply.index, reply.timeToOpen);
			});
		}

		/// <summary>
		/// Claims the booster whose opening has ended.
		/// </summary>
		public void ClaimTimeBooster(Action<ClaimableRewardModel> onClaimed)
		{
			SendClaimTimedBooster(new ClaimTimedBoosterRequest { index = Player.TimedBoosters.OpeningBooster.Index }, onClaimed);
		}

		/// <summary>
		/// Opens the booster in the slot at once, for its price.
		/// </summary>
		public void ClaimTimeBooster(int index, Action<ClaimableRewardModel> onClaimed)
		{
			SendClaimTimedBooster(new ClaimTimedBoosterRequest { index = index, instant = true }, onClaimed);
		}

		/// <summary>
		/// A claim the server refuses has no reward: the slots are updated and onClaimed is not called.
		/// </summary>
		private void SendClaimTimedBooster(ClaimTimedBoosterRequest request, Action<ClaimableRewardModel> onClaimed)
		{
			Game.ConnectionManager.SendDataAndRegister<ClaimTimedBoosterRequest, ClaimTimedBoosterReply>(request, reply =>
			{
				UpdateTimedBoosters(reply.timedBoosters);
				if (reply.reward != null)
				{
					onClaimed(Game.RewardManager.Create(reply.reward));
				}
			});
		}

		private void UpdateTimedBoosters(TimedBoosterInfo info)
		{
			FisheryModel lastUnlocked = Game.FisheryManager.LastUnlockedFishery;
			Player.TimedBoosters.Update(info, Content, lastUnlocked == null ? null : lastUnlocked.Id);
		}
	}
}
