namespace Assets.Code.Gui.AssetBundleObjects
{
	/// <summary>
	/// The parameters every asset bundle object context has.
	/// </summary>
	public class AssetBundleObjectParameters
	{
		/// <summary>
		/// How many of the shown thing there are.
		/// </summary>
		public int Count { get; set; }
	}
}
