using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A fishery's slot in the profile's progress: its icon and name.
	/// </summary>
	public class ProfileProgressSlotElement : MonoBehaviour, ISetupable<FisheryModel>
	{
		[SerializeField] private AssetBundleSpriteQuadContent icon;
		[SerializeField] private LockitTextContent fisheryName;

		public void Setup(FisheryModel model)
		{
			icon.AssetBundleEntryModel = model.Content.SmallIcon;
			fisheryName.Text = model.Content.TranslationId;
		}
	}
}
