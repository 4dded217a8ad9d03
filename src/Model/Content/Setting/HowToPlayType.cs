namespace Assets.Code.Model.Content.Setting
{
	public enum HowToPlayType
	{
		/// <summary>
		/// Values follow the declaration order; None is last, at 2.
		/// </summary>
		SmallHand,
		BigHand,
		None,
	}
}
