using System;
using Assets.Code.Model;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// Holds, as its child, a copy of a prefab from an asset bundle (or from the bundled resources).
	/// </summary>
	public class AssetBundlePrefabContent : MonoBehaviour
	{
		private readonly AssetBundleGameObject content = new AssetBundleGameObject();

		/// <summary>
		/// Null until the prefab has loaded.
		/// </summary>
		public GameObject Object
		{
			get { return content.Object; }
		}

		/// <summary>
		/// Replaces the held copy; onLoaded is called once the new one is in place.
		/// </summary>
		public void Setup(AssetBundleEntryModel entry, Action onLoaded)
		{
			content.Setup(entry, () =>
			{
				content.Object.transform.SetParent(transform, false);
				if (onLoaded != null)
					onLoaded();
			});
		}
	}
}
