using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Proto;
using Dallato;

namespace Assets.Code.Model.Duels
{
	/// <summary>
	/// Sharing the finished duel's result on the clan wall: possible once, after the duel ends.
	/// </summary>
	public class DuelShareModel : DuelModelPart
	{
		public OrderedDelegate shareSend = new OrderedDelegate();

		private bool finished;
		private bool sent;

		public bool ShareAvailable => finished && !sent;

		public override void OnUpdate(DuelFinishedMessage msg, ClaimableRewardModel reward, ClaimableRewardModel duelReward)
		{
			finished = true;
		}

		public override void OnUpdate(SendDuelResultToClanWallReply msg)
		{
			sent = true;
			shareSend.Invoke();
		}
	}
}
