using System.Collections;
using UnityEngine;

namespace Assets.Code.Gui.Tweens
{
	/// <summary>
	/// Fills a progress bar from one value to another over a time.
	/// </summary>
	public class ProgressBarAnimation : TweenAnimation
	{
		[SerializeField]
		private ProgressBar progressBar;

		[SerializeField]
		private float from;

		[SerializeField]
		private float to;

		[SerializeField]
		private float time = 1f;

		protected override void DoRun(Hashtable parameters, System.Action onFinish)
		{
			TweenManager.Main.Add(gameObject, onFinish, new UserParameterTween(from, to, time, value => progressBar.CurrentValue = value));
		}
	}
}
