/*
 * Ranking window with duel, biggest-fish, friends and clan rankings. Each ranking is cached in a
 * field, and every reply stores its result and calls SetupWindow, which rebuilds the window model
 * from all fields. A ranking not yet received is null in that model. Friends, clan and fish
 * rankings are fetched only while their field is null, so each loads once per state instance; duel
 * rankings are requested each time the window changes mode. Starting the state tells the duel
 * manager the rankings were visited.
 */
using Assets.Code.Enums;
using Assets.Code.Enums.Duels;
using Assets.Code.Model;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Duels;
using Assets.Code.Model.Ranking;
using Assets.Code.StateMachines.Animations;
using Assets.Code.Utils;
using Assets.Code.Utils.Logging;
using Assets.Code.View;
using Assets.Code.View.Windows;
using Dallato;
using System.Linq;
using UnityEngine;

namespace Assets.Code.StateMachines.GameStateMachine
{
	public class RankWindowState : AdvancedWindowState<RankWindowState, RankWindow, RankWindow.Model>
	{
		/// <summary>
		/// All four start null and are filled only by replies. Null also serves as the "not loaded
		/// yet" test before fetching.
		/// </summary>
		private DuelRankingModel duelRankingModel;
		private FishRankingModel fishRankingModel;
		private FriendsRankingModel friendsRankingModel;
        private ClanRankingModel clanRankingModel;

		protected override RankWindow.Model ConvertStateModelToWindowModel()
		{
			// LastLeagueMinTrophies is the lower end of the last league's points range, truncated
			// to int.
			return new RankWindow.Model
			{
				DuelModel = duelRankingModel,
				FishRankingModel = fishRankingModel,
				FriendsModel = friendsRankingModel,
				IsConnectedToFB = Game.PlayerManager.IsConnectedWithFacebook,
				LastLeagueMinTrophies = (int)Content.LastLeague.PointsRange.Min,
                ClanRankingModel = clanRankingModel,
                Settings = Content.Settings
			};
		}

		protected override void OnStartState()
		{
			base.OnStartState();
			Game.DuelsManager.NotifyRankingVisited();
		}

		protected override void CreateDispatcher()
		{
			base.CreateDispatcher();
			Dispatcher.RegisterEvent(window.connectToFacebookClicked, () => 
            { 
                // On success, OnConnectedWithFacebook fetches the friends ranking; failure is
                // passed DoNothing.
                Game.FacebookManager.ConnectWithFacebook(OnConnectedWithFacebook, DoNothing); 
            }, 100);
			Dispatcher.RegisterEvent<DuelRankDownloadModel>(window.duelRankingChanged, GetRanking, 100);
			Dispatcher.RegisterEvent(window.onBiggestFishShown, OnBiggestFishShown, 100);
			// The condition lambdas tie the friends and clan fetches to an empty cache.
			Dispatcher.RegisterEventWithCondition(window.onFriendsShown, () => friendsRankingModel == null, () => { Game.DuelsManager.GetFriendsRanking(OnRankingReply); }, 100);
			Dispatcher.RegisterEvent<FishRankingEntryModel>(window.showFullRank, OnShowFullRank, 100);
			Dispatcher.RegisterEventWithCondition(window.onClanRankingShown, () => clanRankingModel == null, () => { Game.ClanManager.GetClanRanking(OnClanRankingReply); }, 100);
			Dispatcher.RegisterEvent<ClanModel>(window.clanClicked, OnClanClicked, 100);
		}

		private void OnClanRankingReply(ClanRankingModel model)
		{
			clanRankingModel = model;
			SetupWindow();
		}

		private void GetRanking(DuelRankDownloadModel mode)
		{
			// The cached duel model is passed by ref, together with whether it is still null. The
			// reply arrives through the DuelRankingModel overload of OnRankingReply.
			Game.DuelsManager.GetRanking(ref duelRankingModel, mode, duelRankingModel == null, OnRankingReply);
		}

		private void OnBiggestFishShown()
		{
			if(fishRankingModel == null)
			{
                // Requests records for the ids of all content fish that VisibleFish reports as
                // active, then caches the result and rebuilds the window.
                Game.FishRankingManager.GetRecords(Content.AllFish.Select(f => f.Id).Where(Game.FisheryManager.VisibleFish.IsFishActive), model =>
                {
                    fishRankingModel = model;
                    SetupWindow();
                });
			}
		}

		private void OnShowFullRank(FishRankingEntryModel fishModel)
		{
			// The detail state gets the fish id and starts from that element's on-screen position.
			// The list element is hidden when the new state's animationStart fires and shown again
			// when that state closes.
			ChangeState<FishDetailedRankWindowState>().Setup(fishModel.Fish.Fish.Id).SetupInitialPosition(window.GetElementPosition(fishModel.Fish.Fish.Id)).RegisterForEvent((state) => { return state.animationStart; }, () => window.SetElementVisible(fishModel.Fish.Fish.Id, false)).RegisterOnClose(() => window.SetElementVisible(fishModel.Fish.Fish.Id, true));
		}

		/// <summary>
		/// There are two OnRankingReply overloads; the callback type each manager method expects
		/// picks the friends or duel version.
		/// </summary>
		private void OnRankingReply(FriendsRankingModel obj)
		{
			friendsRankingModel = obj;
			SetupWindow();
		}

		private void OnRankingReply(DuelRankingModel model)
		{
			duelRankingModel = model;
			SetupWindow();
		}

		private void OnConnectedWithFacebook()
		{
            Game.DuelsManager.GetFriendsRanking(OnRankingReply);
			// SetupWindow runs before the friends reply arrives, so IsConnectedToFB updates at
			// once. The reply triggers a second rebuild.
			SetupWindow();
		}

		private void OnClanClicked(ClanModel clanModel)
		{
			// The clan manager refreshes first, and only then is the clan's info fetched and
			// ClanDetailWindowState opened with it. A null failure callback is passed.
			Game.ClanManager.Refresh(() => {
                Game.ClanManager.GetClanInfo(clanModel.Id, (ClanModel detailModel) => { ChangeState<ClanDetailWindowState>().Setup(detailModel); }, null);
            });
		}
	}
}
