using System;
using System.Collections.Generic;
using Assets.Code.View.Injectors;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// Radio buttons over a fixed set of button injectors given by the subclass: one button is
	/// selected at a time, and the listeners hear of each selection.
	/// </summary>
	public abstract class TemplatedRadioButtons<T> : MonoBehaviour where T : Button
	{
		private readonly List<Action<T>> selectedCallbacks = new List<Action<T>>();
		private T selected;

		protected abstract TemplatedButtonInjector<T>[] Injectors { get; }

		protected virtual void Awake()
		{
			foreach (TemplatedButtonInjector<T> injector in Injectors)
			{
				T button = injector.Component;
				button.clicked += b => OnButtonClicked(button);
			}
		}

		public void RegisterOnButtonSelectedCallback(Action<T> callback)
		{
			selectedCallbacks.Add(callback);
		}

		/// <summary>
		/// Selects the button and tells the listeners, even when it was selected already.
		/// </summary>
		public void Select(T button)
		{
			selected = button;
			foreach (Action<T> callback in selectedCallbacks.ToArray())
			{
				callback(button);
			}
		}

		/// <summary>
		/// A click on the selected button changes nothing.
		/// </summary>
		private void OnButtonClicked(T button)
		{
			if (button != selected)
				Select(button);
		}
	}
}
