using System;
using Assets.Code.Model;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// A game object made from an asset of an asset bundle (or of the bundled resources). Setup replaces the object
	/// held: the old one goes at once, the new one comes when its bundle has loaded; a setup made meanwhile wins over
	/// an older one still loading.
	/// </summary>
	[Serializable]
	public class AssetBundleGameObject
	{
		private int setupCount;

		/// <summary>
		/// Null until the asset has loaded.
		/// </summary>
		public GameObject Object { get; private set; }

		public void Setup(AssetBundleEntryModel entry, Action onLoaded)
		{
			int setup = ++setupCount;
			if (Object != null)
			{
				UnityEngine.Object.Destroy(Object);
				Object = null;
			}

			if (entry.IsFromResources)
			{
				OnAssetLoaded(setup, Resources.Load<GameObject>(entry.ResourcePath), onLoaded);
				return;
			}

			Game.Instance.AssetBundleManager.Load(entry.BundleName, bundle => OnAssetLoaded(setup, bundle.LoadAsset<GameObject>(entry.AssetName), onLoaded));
		}

		private void OnAssetLoaded(int setup, GameObject asset, Action onLoaded)
		{
			if (setup != setupCount)
			{
				return;
			}

			if (asset == null)
			{
				Debug.LogError("AssetBundleGameObject: no asset for this entry");
				return;
			}

			Object = UnityEngine.Object.Instantiate(asset);
			Object.name = asset.name;
			if (onLoaded != null)
			{
				onLoaded();
			}
		}
	}
}
