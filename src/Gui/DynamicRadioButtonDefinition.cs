using System;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// One button of a DynamicRadioButtons: the data it stands for, the object shown while it is
	/// selected (may be null), its label, and a call made on the new button's object.
	/// </summary>
	[Serializable]
	public class DynamicRadioButtonDefinition<T>
	{
		public T data;
		public GameObject gameObject;
		public string text;
		public Action<GameObject, T> onSetup;
	}
}
