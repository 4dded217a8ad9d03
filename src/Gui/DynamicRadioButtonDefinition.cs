using System;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// One button of a DynamicRadioButtons: the data it stands for, the object shown while it is
	/// selected (may be null), its label, and a call made on the new button's object. The button of
	/// an external link is never selected; its click is reported instead.
	/// </summary>
	[Serializable]
	public class DynamicRadioButtonDefinition<T>
	{
		public T data;
		public GameObject gameObject;
		public string text;
		public bool externalLink;
		public Action<GameObject, T> onSetup;
	}
}
