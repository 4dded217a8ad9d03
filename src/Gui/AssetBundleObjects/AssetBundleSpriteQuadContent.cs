using Assets.Code.Model;
using Dallato;
using UnityEngine;

namespace Assets.Code.Gui.AssetBundleObjects
{
	/// <summary>
	/// A sprite quad whose sprite is an asset of an asset bundle (or of the bundled resources).
	/// Setting the entry clears the sprite; the new one comes when its bundle has loaded, and an
	/// entry set meanwhile wins over an older one still loading.
	/// </summary>
	public class AssetBundleSpriteQuadContent : SpriteQuadContent
	{
		private AssetBundleEntryModel assetBundleEntryModel;

		public AssetBundleObjectContext Context { get; } = new AssetBundleObjectContext();

		public AssetBundleEntryModel AssetBundleEntryModel
		{
			get { return assetBundleEntryModel; }
			set
			{
				AssetBundleEntryModel entry = value;
				assetBundleEntryModel = entry;
				Sprite = null;
				if (entry == null)
					return;

				if (entry.IsFromResources)
				{
					Sprite = Resources.Load<Sprite>(entry.ResourcePath);
					return;
				}

				Game.Instance.AssetBundleManager.Load(entry.BundleName, bundle =>
				{
					if (this != null && assetBundleEntryModel == entry)
						Sprite = bundle.LoadAsset<Sprite>(entry.AssetName);
				});
			}
		}
	}
}
