namespace Assets.Code.Enums
{
	public enum BuffType
	{
		/// <summary>
		/// The value is explicit, so adding members later leaves SONAR at 0.
		/// </summary>
		SONAR = 0,
	}
}
