using Assets.Code.Model.Championship;
using Assets.Code.Model.Proto;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The player's championship progress, loaded from the server once the player is logged in.
	/// </summary>
	public class ChampionshipManager : AbstractGameManager
	{
		public ChampionshipProgressModel ChampionshipProgress { get; } = new ChampionshipProgressModel();

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			Game.PlayerManager.initialized += OnPlayerInitialized;
		}

		private void OnPlayerInitialized()
		{
			Game.ConnectionManager.SendDataAndRegister<ChampionshipProgressRequest, ChampionshipProgressReply>(new ChampionshipProgressRequest(), reply =>
			{
				ChampionshipProgress.Update(reply, Content);
			});
		}
	}
}
