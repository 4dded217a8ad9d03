namespace Assets.Code.Managers.Quality
{
	/// <summary>
	/// A level that adapts over time, with the state of its adaptation kept by the holder: how often it went back
	/// and forth (flickering), how often in a row it was confirmed (stability), and which way it last moved.
	/// </summary>
	public interface IAdaptable<T>
	{
		T Level { get; set; }

		int Flickering { get; set; }

		int Stability { get; set; }

		bool LastMoveWasDown { get; set; }
	}
}
