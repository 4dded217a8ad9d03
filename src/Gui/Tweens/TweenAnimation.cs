using System;
using System.Collections;
using UnityEngine;

namespace Assets.Code.Gui.Tweens
{
	/// <summary>
	/// An animation made of timed steps, run with parameters and told when to report its end.
	/// </summary>
	public abstract class TweenAnimation : MonoBehaviour
	{
		public void Run()
		{
			Run(new Hashtable(), null);
		}

		/// <summary>
		/// onFinish may be null.
		/// </summary>
		public void Run(Hashtable parameters, Action onFinish)
		{
			DoRun(parameters, () =>
			{
				if (onFinish != null)
					onFinish();
			});
		}

		protected abstract void DoRun(Hashtable parameters, Action onFinish);

		/// <summary>
		/// Calls the action once the time (in seconds of game time) has passed.
		/// </summary>
		protected void Wait(float time, Action action)
		{
			StartCoroutine(WaitAndCall(time, action));
		}

		private IEnumerator WaitAndCall(float time, Action action)
		{
			yield return new WaitForSeconds(time);
			action();
		}

		/// <summary>
		/// Runs the options' animation Count times; onFinish is called when every run has finished
		/// (at once for a count of 0).
		/// </summary>
		protected void RunOtherAnimationMultipleTimes(RunAnimationMultipleTimesOptions options, Action onFinish)
		{
			if (options.Count <= 0)
			{
				onFinish();
				return;
			}

			int finished = 0;
			for (int i = 0; i < options.Count; i++)
			{
				int index = i;
				Wait(options.TimeBetweenAnimations * index, () =>
				{
					TweenAnimation animation = Instantiate(options.TargetAnimation, options.TargetAnimation.transform.parent);
					if (options.BeforeAnimation != null)
						options.BeforeAnimation(index, animation);

					animation.Run(new Hashtable(), () =>
					{
						if (options.AfterAnimation != null)
							options.AfterAnimation(index, animation);

						if (++finished == options.Count)
							onFinish();
					});
				});
			}
		}
	}
}
