namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A tooltip for models of one type.
	/// </summary>
	public abstract class TemplatedTooltipElement<T> : TooltipElement
	{
		protected T Model
		{
			get { return GetModel<T>(); }
		}
	}
}
