namespace Assets.Code.Enums
{
	public enum LockFeatureType
	{
		/// <summary>
		/// Value 0 by declaration order; a member inserted before it would shift it.
		/// </summary>
		SHORT_EVENTS,
	}
}
