using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Duels;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Clans
{
	/// <summary>
	/// A duel's result as shared on the clan's wall: both players with their scores, and which of
	/// them won (neither for a draw).
	/// </summary>
	public class ClanChatMsgShareDuelResult : MonoBehaviour, ISetupable<DuelModel>
	{
		[SerializeField] private TextContent playerName;
		[SerializeField] private TextContent playerScore;
		[SerializeField] private TextContent opponentName;
		[SerializeField] private TextContent opponentScore;
		[SerializeField] private ToggleStateSwitch playerWonStateSwitch;
		[SerializeField] private ToggleStateSwitch opponentWonStateSwitch;

		public void Setup(DuelModel duel)
		{
			playerName.Text = duel.Player.Profile.Name;
			playerScore.Text = duel.Player.Score.ToString();
			opponentName.Text = duel.Opponent.Profile.Name;
			opponentScore.Text = duel.Opponent.Score.ToString();
			playerWonStateSwitch.Switch(duel.DuelFinish.Result == DuelWinningStatus.PLAYER_WINNING);
			opponentWonStateSwitch.Switch(duel.DuelFinish.Result == DuelWinningStatus.OPPONENT_WINNING);
		}
	}
}
