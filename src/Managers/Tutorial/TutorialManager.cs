using Assets.Code.Model.Content.Tutorial;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;

namespace Assets.Code.Managers.Tutorial
{
	/// <summary>
	/// The tutorial the player is in, as the server keeps it: asked for once the player is logged in. Each step the game reaches in the tutorial is sent to the server, which keeps it and answers with the
	/// tutorial's state; its last step ends the tutorial.
	/// </summary>
	public class TutorialManager : AbstractGameManager
	{
		/// <summary>
		/// Null when the player is in no tutorial.
		/// </summary>
		public TutorialContentModel Tutorial { get; private set; }

		public bool IsInTutorial
		{
			get { return Tutorial != null; }
		}

		/// <summary>
		/// True once the first part of the tutorial is over, and with no tutorial.
		/// </summary>
		public bool FirstPartFinished { get; private set; }

		/// <summary>
		/// The lure the tutorial has the player upgrade; null when it has none.
		/// </summary>
		public LureModel LureToUpgrade { get; private set; }

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			Game.PlayerManager.initialized += OnPlayerInitialized;
		}

		private void OnPlayerInitialized()
		{
			Game.ConnectionManager.SendDataAndRegister<TutorialStatusRequest, TutorialStatusReply>(new TutorialStatusRequest(), OnStatus);
		}

		/// <summary>
		/// Outside a tutorial nothing is kept.
		/// </summary>
		public void UpdateLocalStep(string step)
		{
			if (!IsInTutorial)
			{
				return;
			}
			Game.ConnectionManager.SendDataAndRegister<UpdateTutorialStepRequest, TutorialStatusReply>(new UpdateTutorialStepRequest { step = step }, OnStatus);
		}

		private void OnStatus(TutorialStatusReply reply)
		{
			Tutorial = string.IsNullOrEmpty(reply.tutorialId) ? null : Content.GetTutorial(reply.tutorialId);
			FirstPartFinished = reply.firstPartFinished;
			LureToUpgrade = string.IsNullOrEmpty(reply.lureToUpgradeId) ? null : Game.PlayerManager.Player.Backpack.GetLure(reply.lureToUpgradeId);
		}
	}
}
