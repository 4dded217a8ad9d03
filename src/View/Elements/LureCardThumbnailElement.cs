using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Model.Content.Item.Lure;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A lure card's thumbnail: the lure's small icon.
	/// </summary>
	public class LureCardThumbnailElement : MonoBehaviour, ISetupable<LureContentModel>
	{
		[SerializeField] private AssetBundleSpriteQuadContent icon;

		/// <summary>
		/// Clears the icon, so nothing shows until a lure is set up.
		/// </summary>
		public void Init()
		{
			icon.AssetBundleEntryModel = null;
		}

		public void Setup(LureContentModel lure)
		{
			icon.AssetBundleEntryModel = lure.SmallIcon;
		}
	}
}
