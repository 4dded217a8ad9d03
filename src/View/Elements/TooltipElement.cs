using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A tooltip: shown and hidden on demand, showing the model last given to it.
	/// </summary>
	public class TooltipElement : MonoBehaviour
	{
		protected object model;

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
			gameObject.SetActive(true);
			OnShowStarted();
		}

		public void Hide()
		{
			gameObject.SetActive(false);
			OnHideFinished();
		}

		protected virtual void OnShowStarted()
		{
		}

		protected virtual void OnHideFinished()
		{
		}
	}
}
