using Dallato;
using Dallato.Interfaces;
using UnityEngine;

namespace Assets.Code.View.TabbedPanels
{
	/// <summary>
	/// The panel of one tab of a window, shown for a model.
	/// </summary>
	public abstract class TabbedWindowPanel<T> : MonoBehaviour, ISetupable<T>, IActivatable
	{
		public abstract void Setup(T model);

		public void SetActive(bool active)
		{
			gameObject.SetActive(active);
		}
	}
}
