/*
 * Delays, shows and later hides a hint bubble a limited number of times: Show arms a countdown,
 * Update runs it down, and GoToNextState advances the state on expiry.
 */
using UnityEngine;

using Assets.Code.View.Elements;
using Assets.Code.Gui.StateSwitches;

#pragma warning disable 0618

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// A HitBubble which turns itself on and off automatically after a specific time has passed.
	/// </summary>
	class TimeHintBubble : HintBubbleElementInjector
	{
		[SerializeField]
		private float timeToShow = 3f;

		[SerializeField]
		private float remainTime = 8f;

		[SerializeField]
		private int showTimes = 1;

		private State state;

		/// <summary>
		/// Negative means no countdown is running; Update ticks only while it is zero or more.
		/// </summary>
		private float timeToNextState = -1;

		private int shownAmount;

		public override void Show()
		{
			if (state == State.Start)
			{
				timeToNextState = timeToShow;
				state = State.WaitingForShow;
			}
		}

		public override void Hide()
		{
			state = State.Finished;
			Component.Hide();
		}

		protected void Update()
		{
			if (timeToNextState >= 0)
			{
				timeToNextState -= Time.deltaTime;
				if (timeToNextState < 0)
				{
					timeToNextState = -1;
					GoToNextState();
				}
				
			}
		}

		private void GoToNextState()
		{
			switch (state)
			{
				case State.WaitingForShow:
					state = State.Shown;
					Component.Show();
					timeToNextState = remainTime;
					break;

				case State.Shown:
					++shownAmount;
					// With showTimes 2, the first hide returns to Start so Show can rearm it, and
					// the second finishes; zero never matches, so cycling continues.
					state = shownAmount == showTimes ? State.Finished : State.Start;
					Component.Hide();
					break;
			}
		}

		private enum State
		{
			Start,
			WaitingForShow,
			Shown,
			Finished
		}
	}
}
