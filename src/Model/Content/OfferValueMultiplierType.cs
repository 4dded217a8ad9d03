namespace Assets.Code.Model.Content
{
	public enum OfferValueMultiplierType
	{
		/// <summary>
		/// None is first, so it is the default value, 0.
		/// </summary>
		None,
		Percent,
		MultiplyValue,
	}
}
