namespace Assets.Code.Model.Proto
{
	public enum StoreEnumProto
	{
		/// <summary>
		/// Values travel by number; new stores need new numbers, never renumbering.
		/// </summary>
		CAFE_BAZAAR = 0,
	}
}
