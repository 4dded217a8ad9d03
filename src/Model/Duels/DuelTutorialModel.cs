using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Duels
{
	/// <summary>
	/// Tells whether the duel is the tutorial duel, which starts from the tutorial start message.
	/// </summary>
	public class DuelTutorialModel : DuelModelPart
	{
		public bool IsTutorial { get; private set; }

		public override void OnCreate(TutorialDuelStartMessage msg)
		{
			IsTutorial = true;
		}
	}
}
