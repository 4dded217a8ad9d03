using Assets.Code.Model.Championship;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The player's championship progress, handed to the status bar.
	/// </summary>
	public class ChampionshipManager : AbstractGameManager
	{
		public ChampionshipProgressModel ChampionshipProgress { get; } = new ChampionshipProgressModel();
	}
}
