namespace Assets.Code.Enums
{
	public enum RodPropertyModificatorDisplay
	{
		/// <summary>
		/// The values are explicit and stay fixed when members are reordered.
		/// </summary>
		NORMAL = 0,
		PERCENT = 1,
		TIME = 2,
	}
}
