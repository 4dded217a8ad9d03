using Dallato;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// While active, takes every touch on its widget, so nothing under it reacts.
	/// </summary>
	[RequireComponent(typeof(Widget))]
	public class TouchBlocker : MonoBehaviour
	{
		private void Awake()
		{
			var handlers = Util.GetGestureHandlers(gameObject);
			handlers.tap.Add(info => true);
			handlers.touchUp.Add(info => true);
			handlers.fling.Add(info => true);
			handlers.drag.Add(info => true);
		}
	}
}
