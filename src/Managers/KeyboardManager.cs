using System.Collections.Generic;
using Dallato;
using UnityEngine;

namespace Assets.Code.Managers
{
	/// <summary>
	/// Calls, for each key, the handlers added to its delegate when the key goes down.
	/// </summary>
	public class KeyboardManager : AbstractGameManager
	{
		private readonly Dictionary<KeyCode, OrderedDelegate> clicked = new Dictionary<KeyCode, OrderedDelegate>();

		/// <summary>
		/// The handlers of the key, made on first use; add and remove handlers on it.
		/// </summary>
		public OrderedDelegate onClicked(KeyCode key)
		{
			OrderedDelegate handlers;
			if (!clicked.TryGetValue(key, out handlers))
			{
				handlers = new OrderedDelegate();
				clicked[key] = handlers;
			}
			return handlers;
		}

		private void Update()
		{
			foreach (KeyValuePair<KeyCode, OrderedDelegate> key in new List<KeyValuePair<KeyCode, OrderedDelegate>>(clicked))
			{
				if (Input.GetKeyDown(key.Key))
				{
					key.Value.Invoke();
				}
			}
		}
	}
}
