using System;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Events;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Events
{
	/// <summary>
	/// One goal of an event: its description and whether it is finished; a press on its button
	/// reports the goal.
	/// </summary>
	public abstract class EventGoalElement<T> : SetupableElement<T> where T : EventGoalModel
	{
		public event Action<T> clicked;

		[SerializeField]
		private TextContent descriptionText;
		[SerializeField]
		private ToggleStateSwitch finishedStateSwitch;
		[SerializeField]
		private Button button;

		protected virtual void Awake()
		{
			button.clicked += OnButtonClicked;
		}

		protected override void OnModelChanged()
		{
			base.OnModelChanged();
			descriptionText.Text = Model.Description;
			finishedStateSwitch.Switch(Model.IsFinished);
		}

		private void OnButtonClicked(Button button)
		{
			if (clicked != null)
			{
				clicked(Model);
			}
		}
	}
}
