using System.Collections;
using UnityEngine;

namespace Assets.Code.Gui.Tweens
{
	/// <summary>
	/// Runs its animations together with the same parameters.
	/// </summary>
	public class AdvancedAnimator : MonoBehaviour
	{
		public class RunOptions
		{
			public Hashtable Parameters;
		}

		[SerializeField]
		private TweenAnimation[] animations = new TweenAnimation[0];

		public void Run(RunOptions options)
		{
			foreach (TweenAnimation animation in animations)
			{
				animation.Run(options.Parameters ?? new Hashtable(), null);
			}
		}
	}
}
