/*
 * Window state binding RankingRewardWindow to a list of RankingRewardContentModel plus a second
 * RankingRewardContentModel; all behaviour is inherited.
 */
using Assets.Code.Model.Content;
using Assets.Code.View.Windows;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.StateMachines.GameStateMachine
{
	public class RankingRewardWindowState : WindowState<RankingRewardWindowState, RankingRewardWindow, List<RankingRewardContentModel>, RankingRewardContentModel>
	{
	}
}
