using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A tooltip: shown and hidden on demand, showing the model last given to it. BeforeShow is
	/// raised just before it shows, AfterHide just after it hides.
	/// </summary>
	public class TooltipElement : MonoBehaviour
	{
		protected object model;

		public OrderedDelegate<TooltipElement> BeforeShow = new OrderedDelegate<TooltipElement>();
		public OrderedDelegate<TooltipElement> AfterHide = new OrderedDelegate<TooltipElement>();

		public void Setup(object model)
		{
			this.model = model;
			OnModelChanged();
		}

		protected virtual void OnModelChanged()
		{
		}

		protected bool HasModel<T>()
		{
			return model is T;
		}

		protected T GetModel<T>()
		{
			return (T)model;
		}

		public void Show()
		{
			BeforeShow.Invoke(this);
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
			AfterHide.Invoke(this);
		}
	}
}
