using System;
using Assets.Code.Gui.TemplatedInjectors;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// Points at an element set in the inspector: either the element itself or the injector that
	/// provides it.
	/// </summary>
	[Serializable]
	public class ElementReference<T> where T : Component
	{
		[SerializeField]
		private T element;

		[SerializeField]
		private TemplatedInjector<T> injector;

		public T Get()
		{
			return element != null ? element : injector.Component;
		}
	}
}
