namespace Assets.Code.Model.Duels
{
	public enum DuelState
	{
		/// <summary>
		/// The values are explicit and stay fixed when members are reordered.
		/// </summary>
		IN_PROGRESS = 0,
		FINISHED = 1,
	}
}
