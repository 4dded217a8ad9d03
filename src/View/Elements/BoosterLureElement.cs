/*
 * Displays a lure's icon, rarity-tinted frame and localized name, and reports button clicks
 * through the clicked event as the lure's content model.
 */
using Assets.Code.Gui;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Model.Content.Item.Lure;
using Assets.Code.Utils;
using Dallato;
using System;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class BoosterLureElement : SetupableElement<LureAmountContentModel>
	{
		public event Action<LureContentModel> clicked;

		[SerializeField]
		private Button button;
		[SerializeField]
		private AssetBundleSpriteQuadContent icon;
		[SerializeField]
		private TextContent nameText;
		[SerializeField]
		private SpriteQuadContent frame;
		[SerializeField]
		private string prefix;
		[SerializeField]
		private bool colorFrame = true;

		/// <summary>
		/// The button is optional; without one the element never raises clicked.
		/// </summary>
		private void Awake()
		{
			if (button != null)
			{
				button.clicked += OnButtonClicked;
			}
		}

		protected override void OnModelChanged()
		{
			icon.AssetBundleEntryModel = model.LureContentModel.FishIcon;
			// colorFrame is read only here, so a change made through SetColorFrame takes effect at
			// the next model change, and switching it off leaves the current tint in place.
			if (colorFrame)
			{
				frame.Color = Static.GetLureRarityColor(model.LureContentModel.Rarity);
			}
			SetupName(model.LureContentModel.NameText);
		}

		private void OnButtonClicked(Button button)
		{
			if (clicked != null)
			{
				clicked(model.LureContentModel);
			}
		}

		public void SetColorFrame(bool colorFrame)
		{
			this.colorFrame = colorFrame;
		}

		private void SetupName(string name)
		{
			nameText.Text = $"{Lockit.GetLockit(prefix)}:\n{model.LureContentModel.NameText}";
		}
	}
}
