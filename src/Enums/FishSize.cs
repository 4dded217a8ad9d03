namespace Assets.Code.Enums
{
	public enum FishSize
	{
		/// <summary>
		/// The values are explicit and rise with the size, from SMALL 0 to BIG 2.
		/// </summary>
		SMALL = 0,
		MEDIUM = 1,
		BIG = 2,
	}
}
