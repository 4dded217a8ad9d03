using System;
using Dallato;
using Dallato.Input.Events;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// A widget that reports taps on it as clicks while it is enabled.
	/// </summary>
	public class Button : MonoBehaviour
	{
		public event Action<Button> clicked;

		/// <summary>
		/// Raised instead of clicked when a disabled button is tapped.
		/// </summary>
		public event Action<Button> disabledClicked;

		/// <summary>
		/// Raised with the new state each time a press turns the button's toggle over.
		/// </summary>
		public event Action<bool> toggled;

		private bool isToggled;

		private bool isEnabled = true;

		public void SetEnabled(bool enabled)
		{
			isEnabled = enabled;
		}

		/// <summary>
		/// Sets the toggle without telling toggled.
		/// </summary>
		public void SetToggle(bool isToggled)
		{
			this.isToggled = isToggled;
		}

		public void Enable()
		{
			SetEnabled(true);
		}

		public void Disable()
		{
			SetEnabled(false);
		}

		protected virtual void Awake()
		{
			Util.GetGestureHandlers(gameObject).tap.Add(OnTap);
		}

		/// <summary>
		/// The tap is handled here, so handlers added after this one do not see it; a disabled
		/// button takes the tap without a click and tells disabledClicked.
		/// </summary>
		private bool OnTap(TapInfo tapInfo)
		{
			if (isEnabled)
			{
				if (clicked != null)
					clicked(this);
				isToggled = !isToggled;
				if (toggled != null)
					toggled(isToggled);
			}
			else if (disabledClicked != null)
				disabledClicked(this);

			return true;
		}
	}
}
