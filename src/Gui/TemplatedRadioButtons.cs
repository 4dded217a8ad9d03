using Assets.Code.View.Injectors;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// Radio buttons over a fixed set of button injectors given by the subclass.
	/// </summary>
	public abstract class TemplatedRadioButtons<T> : MonoBehaviour where T : Button
	{
		protected abstract TemplatedButtonInjector<T>[] Injectors { get; }

		protected virtual void Awake()
		{
		}
	}
}
