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

		private bool buttonEnabled = true;

		protected virtual void Awake()
		{
			Util.GetGestureHandlers(gameObject).tap.Add(OnTap);
		}

		/// <summary>
		/// A disabled button takes taps but does not report them.
		/// </summary>
		public void SetEnabled(bool enabled)
		{
			buttonEnabled = enabled;
		}

		/// <summary>
		/// The tap is handled here, so handlers added after this one do not see it.
		/// </summary>
		private bool OnTap(TapInfo tapInfo)
		{
			if (buttonEnabled && clicked != null)
				clicked(this);

			return true;
		}
	}
}
