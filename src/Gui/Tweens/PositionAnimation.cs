using System.Collections;
using UnityEngine;

namespace Assets.Code.Gui.Tweens
{
	/// <summary>
	/// Moves its object through its position tweens, one after another.
	/// </summary>
	public class PositionAnimation : TweenAnimation
	{
		[SerializeField]
		private PositionTween[] tweens = new PositionTween[0];

		public PositionTween[] Tweens
		{
			get { return tweens; }
		}

		protected override void DoRun(Hashtable parameters, System.Action onFinish)
		{
			TweenManager.Main.Add(gameObject, onFinish, tweens);
		}
	}
}
