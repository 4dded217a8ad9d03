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

		private bool isEnabled = true;

		public void SetEnabled(bool enabled)
		{
			isEnabled = enabled;
		}

		protected virtual void Awake()
		{
			Util.GetGestureHandlers(gameObject).tap.Add(OnTap);
		}

		/// <summary>
		/// The tap is handled here, so handlers added after this one do not see it; a disabled
		/// button takes the tap without a click.
		/// </summary>
		private bool OnTap(TapInfo tapInfo)
		{
			if (isEnabled && clicked != null)
				clicked(this);

			return true;
		}
	}
}
