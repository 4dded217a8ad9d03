namespace Assets.Code.View.TabbedPanels
{
	/// <summary>
	/// A tab panel that sets itself up from each model given to it.
	/// </summary>
	public abstract class SimpleTabbedWindowPanel<T> : TabbedWindowPanel<T>
	{
		public override void Setup(T model)
		{
			SetupPanel(model);
		}

		protected abstract void SetupPanel(T model);
	}
}
