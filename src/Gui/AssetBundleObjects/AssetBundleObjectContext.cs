namespace Assets.Code.Gui.AssetBundleObjects
{
	/// <summary>
	/// What an asset bundle object knows of where it is shown, set before its entry.
	/// </summary>
	public class AssetBundleObjectContext
	{
		public AssetBundleObjectParameters StandardParameters { get; } = new AssetBundleObjectParameters();
	}
}
