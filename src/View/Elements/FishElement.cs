using System;
using Assets.Code.Gui;
using Assets.Code.Model.Content.Fish;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A fish as a button: a press reports the fish it was set up with.
	/// </summary>
	public class FishElement : MonoBehaviour, ISetupable<FishContentModel>
	{
		public event Action<FishContentModel> clicked;

		[SerializeField]
		private Button button;

		private FishContentModel fish;

		private void Awake()
		{
			button.clicked += OnButtonClicked;
		}

		public void Setup(FishContentModel fish)
		{
			this.fish = fish;
		}

		private void OnButtonClicked(Button button)
		{
			if (clicked != null)
			{
				clicked(fish);
			}
		}
	}
}
