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

		protected virtual void Awake()
		{
		}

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

		/// <summary>
		/// The model as a T, or default when the model is not one.
		/// </summary>
		protected T GetModel<T>()
		{
			return GetModelWithDefaultValue(default(T));
		}

		protected T GetModelWithDefaultValue<T>(T defaultValue)
		{
			return model is T ? (T)model : defaultValue;
		}

		public void Show()
		{
			BeforeShow.Invoke(this);
			gameObject.SetActive(true);
			OnShowStarted();
		}

		public void Hide()
		{
			gameObject.SetActive(false);
			OnHideFinished();
			AfterHide.Invoke(this);
		}

		protected virtual void OnShowStarted()
		{
		}

		protected virtual void OnHideFinished()
		{
		}
	}
}
