using System;

namespace Assets.Code.Gui.Tweens
{
	/// <summary>
	/// How TweenAnimation.RunOtherAnimationMultipleTimes runs an animation Count times.
	/// </summary>
	public class RunAnimationMultipleTimesOptions
	{
		public enum OrderMode
		{
			/// <summary>
			/// Run i starts TimeBetweenAnimations × i seconds after the first, whether or not the
			/// runs before it have finished.
			/// </summary>
			FixedTimeSteps
		}

		public enum CreationMode
		{
			/// <summary>
			/// Each run plays on a new copy of the target, made beside it.
			/// </summary>
			Instantiate
		}

		public int Count;
		public OrderMode Order;
		public float TimeBetweenAnimations;
		public CreationMode Creation;
		public TweenAnimation TargetAnimation;

		/// <summary>
		/// Called with the run's index and animation just before the run starts.
		/// </summary>
		public Action<int, TweenAnimation> BeforeAnimation;

		/// <summary>
		/// Called with the run's index and animation once the run has finished.
		/// </summary>
		public Action<int, TweenAnimation> AfterAnimation;
	}
}
