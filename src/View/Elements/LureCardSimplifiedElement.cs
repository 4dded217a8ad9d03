using System;
using Assets.Code.Gui;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A small lure card to pick from: a tap on the card activates it (or deactivates it again),
	/// and the select button of an active card picks its lure.
	/// </summary>
	public class LureCardSimplifiedElement : SetupableElement<LureModel>
	{
		public event Action<LureModel> selected;
		public event Action<LureModel, bool> activateChanged;

		[SerializeField] private AssetBundleSpriteQuadContent icon;
		[SerializeField] private LockitTextContent fishName;
		[SerializeField] private Button cardButton;
		[SerializeField] private Button selectButton;
		[SerializeField] private ToggleStateSwitch activeStateSwitch;

		private bool active;

		private void Awake()
		{
			cardButton.clicked += OnCardClicked;
			selectButton.clicked += OnSelectClicked;
		}

		/// <summary>
		/// A card set up with another lure starts inactive.
		/// </summary>
		protected override void OnModelChanged()
		{
			icon.AssetBundleEntryModel = model.SmallIcon;
			fishName.Text = model.Fish.TranslationId;
			SetActive(false);
		}

		private void OnCardClicked(Button button)
		{
			SetActive(!active);
		}

		private void OnSelectClicked(Button button)
		{
			if (active && selected != null)
				selected(model);
		}

		private void SetActive(bool value)
		{
			bool changed = active != value;
			active = value;
			activeStateSwitch.Switch(value);
			if (changed && activateChanged != null)
				activateChanged(model, value);
		}
	}
}
