namespace Assets.Code.Gui
{
	/// <summary>
	/// A part of a pooled window that puts itself back in its first state when the window is
	/// taken from the pool again.
	/// </summary>
	public interface WindowPoolPart
	{
		void ReloadOnPop();
	}
}
