namespace Assets.Code.Enums
{
	/// <summary>
	/// The units fish weights are shown in, as the player's preferences keep them.
	/// </summary>
	public static class MeasurementSystem
	{
		public const string METRIC = "METRIC";
		public const string IMPERIAL = "IMPERIAL";
	}
}
