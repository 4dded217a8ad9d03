using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Model;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A thumbnail whose sprite comes from an asset bundle entry.
	/// </summary>
	public class ThumbnailElement : MonoBehaviour, ISetupable<AssetBundleEntryModel>
	{
		[SerializeField] private AssetBundleSpriteQuadContent icon;

		public void Setup(AssetBundleEntryModel model)
		{
			icon.AssetBundleEntryModel = model;
		}
	}
}
