/*
 * Base for the pieces of a duel model. Setup hands each part the game, content and owning duel,
 * and the empty virtual hooks let a part react only to the update, creation or interrupt events it
 * needs. Setup must run before any hook reads Content, Duel or Game.
 */
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Content;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Duels
{
	public class DuelModelPart
	{
		protected ContentModel Content { get; private set; }
		protected DuelModel Duel { get; private set; }
		protected Game Game { get; private set; }

		public virtual void Setup(Game game, ContentModel content, DuelModel duel)
		{
			Content = content;
			Duel = duel;
			Game = game;
		}

		public virtual void BeforeUpdate()
		{
		}

		public virtual void AfterUpdate()
		{
		}

		public virtual void OnUpdate(DuelStatusMessage msg)
		{
		}


		public virtual void OnUpdate(DuelFinishedMessage msg, ClaimableRewardModel reward, ClaimableRewardModel duelReward)
		{
		}

		public virtual void OnUpdate(SendDuelResultToClanWallReply msg)
		{
		}

		public virtual void OnCreate(TutorialDuelStartMessage msg)
		{
		}

		public virtual void OnInterrupt()
		{
		}
	}
}
