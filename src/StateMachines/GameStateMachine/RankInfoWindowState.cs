/*
 * Builds the rank info model with the player's league as InitLeague and one entry per content
 * league, in content order. Each entry gets its minimal fishery, whether it is the player's league
 * (compared by id), the current fishery and the time boosters.
 */
using Assets.Code.Model;
using Assets.Code.Utils;
using Assets.Code.View;
using Assets.Code.View.Windows;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.StateMachines.GameStateMachine
{
	public class RankInfoWindowState : AdvancedWindowState<RankInfoWindowState, RankInfoWindow, RankInfoWindow.Model>
	{
		protected override RankInfoWindow.Model ConvertStateModelToWindowModel()
		{
			RankInfoWindow.Model rankInfoModel = new RankInfoWindow.Model();
			rankInfoModel.Leagues = new List<RankInfoEntryModel>();
			rankInfoModel.InitLeague = Game.PlayerManager.Player.Profile.League;
            foreach(var leagueContentModel in Content.Leagues)
			{
                rankInfoModel.Leagues.Add(new RankInfoEntryModel(leagueContentModel, Game.FisheryManager.GetFishery(leagueContentModel.MinimalFishery.Id), Game.PlayerManager.Player.Profile.LeagueId == leagueContentModel.Id, Game.FisheryManager.CurrentFisheryModel, Content.TimeBoosters));
            }
			return rankInfoModel;
		}
	}
}
