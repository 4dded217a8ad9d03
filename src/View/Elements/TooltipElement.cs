using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A tooltip: shown and hidden on demand, showing the model last given to it.
	/// </summary>
	public class TooltipElement : MonoBehaviour
	{
		protected object model;

		public void Setup(object model)
		{
			this.model = model;
			OnModelChanged();
		}

		protected virtual void OnModelChanged()
		{
		}

		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
