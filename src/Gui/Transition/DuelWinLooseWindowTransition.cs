/*
 * Delays the animator-based window transition by a configurable number of seconds. DoTransition
 * starts a coroutine that waits the delay given to SetDelay, then runs the base transition with
 * the same window and callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Gui.Transition
{
    public class DuelWinLooseWindowTransition : AnimatorWindowTransition
    {
		/// <summary>
		/// Stays 0 unless SetDelay is called before DoTransition.
		/// </summary>
		private float delay;

        public override void DoTransition(Window window, System.Action onFinish)
        {
			StartCoroutine(PleaseDoTransition(window, onFinish));
		}

		private IEnumerator PleaseDoTransition(Window window, System.Action onFinish)
		{
			yield return new WaitForSeconds(delay);
			base.DoTransition(window, onFinish);
		}

		public void SetDelay(float d)
		{
			Debug.Log("set delay: " + d);
			delay = d;
		}
    }
}
