using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Managers.Network;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Content;
using Assets.Code.Model.Messages;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The player's clan (MyClanModel, null while the player is in none) and the clan requests:
	/// creating, editing, searching, applying, answering applications, ranks, leaving, the chest,
	/// the board and the wall (chat, likes, card requests and donations). A request that changes the player's clan answers with its new state, which
	/// MyClanModel takes at once.
	/// </summary>
	public class ClanManager : AbstractGameManager
	{
		public ClanModel MyClanModel { get; private set; }

		public SimpleAmountNotification UnreadWallMessageCounter { get; private set; }

		/// <summary>
		/// Raised when the player joins, leaves or changes clan.
		/// </summary>
		public event Action myClanChanged;

		private PlayerProfileModel Me
		{
			get { return Game.PlayerManager.Player.Profile; }
		}

		private void Awake()
		{
			UnreadWallMessageCounter = new SimpleAmountNotification(0);
		}

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			ResponseListener<ClanDonationsFinishedMessage>.ResponseAfterPlayerInit(OnDonationsFinished, Game.PlayerManager, Game.ConnectionManager);
		}

		public void Refresh(Action onFinish)
		{
			Game.ConnectionManager.SendDataAndRegister<MyClanRequest, MyClanReply>(new MyClanRequest(), reply =>
			{
				OnMyClanReply(reply);
				// The clan's events come with it, as the clan window shows the main one.
				Game.ClanEventManager.Refresh(onFinish);
			});
		}

		/// <summary>
		/// A clan that does not exist comes as a model whose Name is null. With toUpdate, that model
		/// takes the reply and is passed on; else a new model is made.
		/// </summary>
		public void GetClanInfo(long clanId, Action<ClanModel> onReply, ClanModel toUpdate)
		{
			Game.ConnectionManager.SendDataAndRegister<ClanInfoRequest, ClanInfoReply>(new ClanInfoRequest { clanId = clanId }, reply =>
			{
				ClanInfo info = reply.clan ?? new ClanInfo { id = (int)clanId };
				if (toUpdate != null)
				{
					toUpdate.Update(info, Content);
				}
				onReply(toUpdate ?? new ClanModel(info, Content, Me, null));
			});
		}

		public void GetClanRanking(Action<ClanRankingModel> onReply)
		{
			Game.ConnectionManager.SendDataAndRegister<ClanRankingRequest, ClanRankingReply>(new ClanRankingRequest(), reply =>
			{
				onReply(new ClanRankingModel(reply.clans.Select(c => new ClanModel(c, Content, Me, null)).ToList(), MyClanModel));
			});
		}

		public void SearchClans(SearchClanRequestModel search, Action<List<ClanModel>> onReply)
		{
			var request = new SearchClanRequest { name = search.Name ?? "", countryId = CountryContentModel.AnyCountry.Id };
			if (search.AdvancedSearch)
			{
				request.countryId = search.Country.Id;
				request.minMembers = search.MinMembers;
				request.maxMembers = search.MaxMembers;
			}
			Game.ConnectionManager.SendDataAndRegister<SearchClanRequest, SearchClanReply>(request, reply =>
			{
				onReply(reply.clans.Select(c => new ClanModel(c, Content, Me, null)).ToList());
			});
		}

		/// <summary>
		/// On OK the player's clan is loaded before onFinish hears the status.
		/// </summary>
		public void CreateClan(string name, string description, ClanAvatarContentModel avatar, CountryContentModel country, TypeOfClan type,
			int requiredTrophies, Action<CreateClanReply.Status> onFinish)
		{
			var request = new CreateClanRequest
			{
				name = name,
				description = description ?? "",
				avatarId = avatar.Id,
				countryId = country.Id,
				type = type,
				requiredTrophies = requiredTrophies
			};
			Game.ConnectionManager.SendDataAndRegister<CreateClanRequest, CreateClanReply>(request, reply =>
			{
				if (reply.status == CreateClanReply.Status.OK)
				{
					Refresh(() => onFinish(reply.status));
				}
				else
				{
					onFinish(reply.status);
				}
			});
		}

		public void EditClan(EditClanRequestModel edit, Action onFinish)
		{
			var request = new EditClanRequest
			{
				description = edit.Description ?? "",
				avatarId = edit.Avatar.Id,
				countryId = edit.Country.Id,
				type = edit.Type,
				requiredTrophies = edit.RequiredTrophies
			};
			SendForMyClan(request, onFinish);
		}

		public void ApplyToClan(long clanId, Action<ApplyToClanResult> onFinish)
		{
			Game.ConnectionManager.SendDataAndRegister<ApplyToClanRequest, ApplyToClanReply>(new ApplyToClanRequest { clanId = clanId }, reply => onFinish(reply.result));
		}

		public void ReplyToApplication(ClanApplicationModel application, bool accept, Action onFinish)
		{
			SendForMyClan(new ClanApplicationDecisionRequest { applicationId = application.Id, accept = accept }, onFinish);
		}

		public void ChangeRole(int playerId, RoleInClan role)
		{
			SendForMyClan(new ChangeRoleInClanRequest { playerId = playerId, role = role }, null);
		}

		public void Discard(int playerId)
		{
			SendForMyClan(new DiscardFromClanRequest { playerId = playerId }, null);
		}

		public void LeaveClan(Action onFinish)
		{
			SendForMyClan(new LeaveClanRequest(), onFinish);
		}

		/// <summary>
		/// onReward gets the chest's reward; it is not called when the chest gives none (not full, or
		/// opened by the player already).
		/// </summary>
		public void OpenChest(Action<ClaimableRewardModel> onReward)
		{
			Game.ConnectionManager.SendDataAndRegister<OpenClanChestRequest, OpenClanChestReply>(new OpenClanChestRequest(), reply =>
			{
				if (reply.reward != null)
				{
					Refresh(() => onReward(Game.RewardManager.Create(reply.reward)));
				}
			});
		}

		/// <summary>
		/// A draft by the player, in the player's rank, for the board of the player's clan.
		/// </summary>
		public ClanBoardMessageModel CreateBoardMessage()
		{
			return new ClanBoardMessageModel(Content, Me, MyClanModel.Me.Role);
		}

		/// <summary>
		/// The sent draft takes the message as the server keeps it and joins the board; onFinish hears
		/// whether it was kept.
		/// </summary>
		public void SendBoardMessage(ClanBoardMessageModel message, Action<bool> onFinish)
		{
			Game.ConnectionManager.SendDataAndRegister<WriteClanBoardMessageRequest, WriteClanBoardMessageReply>(new WriteClanBoardMessageRequest { message = message.Message }, reply =>
			{
				if (reply.message != null)
				{
					message.Update(reply.message);
					MyClanModel.Board.Add(message);
				}
				onFinish(reply.message != null);
			});
		}

		public void DeleteBoardMessage(ClanBoardMessageModel message, Action<bool> onFinish)
		{
			Game.ConnectionManager.SendDataAndRegister<DeleteClanBoardMessageRequest, DeleteClanBoardMessageReply>(new DeleteClanBoardMessageRequest { id = message.Id }, reply =>
			{
				if (reply.deleted)
				{
					MyClanModel.Board.Remove(message);
				}
				onFinish(reply.deleted);
			});
		}

		public void SendWallMessage(string text, Action onFinish)
		{
			SendForMyClan(new WriteClanWallMessageRequest { text = text }, onFinish);
		}

		/// <summary>
		/// Likes the message, or takes the player's like back.
		/// </summary>
		public void LikeWallMessage(ClanWallMessage message, Action onFinish)
		{
			SendForMyClan(new LikeClanWallMessageRequest { id = message.Id }, onFinish);
		}

		/// <summary>
		/// Asks the clan for cards of the lure (as many as the player's league allows for its rarity); the request
		/// then stands on the wall. The server takes no second request while the player's last one is open.
		/// </summary>
		public void RequestCards(LureModel lure, Action onFinish)
		{
			SendForMyClan(new RequestClanCardsRequest { lureId = lure.Content.Id }, onFinish);
		}

		/// <summary>
		/// Gives one of the player's cards to a member's request. On OK the card leaves the player's backpack and the
		/// request shows it; onFinish hears the status.
		/// </summary>
		public void Donate(ClanCardRequestWallMessage request, Action<DonateCardReply.Status> onFinish)
		{
			Game.ConnectionManager.SendDataAndRegister<DonateCardRequest, DonateCardReply>(new DonateCardRequest { requestId = request.Id }, reply =>
			{
				if (reply.player != null)
				{
					Game.PlayerManager.Player.Update(reply.player);
				}
				if (reply.request != null)
				{
					request.Update(reply.request);
				}
				onFinish?.Invoke(reply.status);
			});
		}

		/// <summary>
		/// The player's request is filled: the cards received go to the backpack and the request on the wall shows
		/// them. The summary itself is shown by whoever registered the message with MessagesManager.
		/// </summary>
		private void OnDonationsFinished(ClanDonationsFinishedMessage message)
		{
			if (message.player != null)
			{
				Game.PlayerManager.Player.Update(message.player);
			}
			ClanWallMessage request = MyClanModel == null ? null : MyClanModel.Wall.FirstOrDefault(m => m.Id == message.request.id);
			if (request != null)
			{
				request.Update(message.request);
			}
		}

		private void SendForMyClan<TRequest>(TRequest request, Action onFinish)
		{
			Game.ConnectionManager.SendDataAndRegister<TRequest, MyClanReply>(request, reply =>
			{
				OnMyClanReply(reply);
				onFinish?.Invoke();
			});
		}

		/// <summary>
		/// The same clan keeps its model (whose listeners then hear the update); another clan, or
		/// none, replaces it.
		/// </summary>
		private void OnMyClanReply(MyClanReply reply)
		{
			UnreadWallMessageCounter.SetAmount(reply.unreadWallMessages);
			if (reply.clan != null && MyClanModel != null && MyClanModel.Id == reply.clan.id)
			{
				MyClanModel.Update(reply, Content);
				return;
			}
			ClanModel previous = MyClanModel;
			MyClanModel = reply.clan == null ? null : new ClanModel(reply.clan, Content, Me, reply);
			if (previous != null || MyClanModel != null)
			{
				myClanChanged?.Invoke();
			}
		}
	}
}
