namespace Assets.Code.Model.Duels
{
	/// <summary>
	/// The tutorial duel's part; it keeps nothing of its own yet.
	/// </summary>
	public class DuelTutorialModel : DuelModelPart
	{
	}
}
