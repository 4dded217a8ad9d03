namespace Assets.Code.Model.Content.Setting
{
	public enum ReelTensionPanelType
	{
		/// <summary>
		/// The values are explicit and stay fixed when members are reordered.
		/// </summary>
		BUTTON = 0,
		MOBILE = 1,
	}
}
