namespace Assets.Code.Enums
{
	/// <summary>
	/// Whether a lure can be fused into its next level, and if not, why.
	/// </summary>
	public enum UpgradeableStatus
	{
		UPGRADEABLE,
		NOT_ENOUGH_CARDS,
		MAX_LEVEL,
	}
}
