using Assets.Code.View.Injectors;
using Dallato;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Gui.TabLayouts
{
	/// <summary>
	/// Radio-button tab layout that animates switching between tabs through start, continue and
	/// finish callbacks.
	/// </summary>
	public class TabLayoutWithTransition<TButton, TButtonInjector> : DynamicRadioButtons<TButton, TButtonInjector>
		where TButton : Button
		where TButtonInjector : TemplatedButtonInjector<TButton>
	{
		protected TabLayoutWithTransition<TButton, TButtonInjector>.OnTransition onStartTransition;
		protected TabLayoutWithTransition<TButton, TButtonInjector>.OnTransition onContinueTransition;
		protected TabLayoutWithTransition<TButton, TButtonInjector>.OnTransition onFinishTransition;

		protected float transitionDuration = 0.2f;
		protected bool linearTransition = true;

		private bool transitionActive = false;
		private float transitionStart;
		private object previousTab;
		private object currentTab;
		private Queue<object> commands = new Queue<object>();

		public delegate void OnTransition(object previous, object next, float percent);

		/// <summary>
		/// Initializes a new instance of the <see cref="Assets.Code.Gui.TabLayouts.TabLayoutWithTransition"/> class.
		/// </summary>
		public TabLayoutWithTransition()
		{
			// Setup resets the tab state but does not clear the command queue.
			OnSetup.Add(1, delegate(DynamicRadioButtons<TButton, TButtonInjector> btns)
			{
				currentTab = null;
				previousTab = null;
				transitionActive = false;
			});

			OnImmediateSelection.Add(1, delegate(DynamicRadioButtons<TButton, TButtonInjector> btns, object obj)
			{
				addTransition(obj, true);
			});

			OnSelectionChanged.Add(1, delegate(DynamicRadioButtons<TButton, TButtonInjector> btns, object obj)
			{
				addTransition(obj, false);
			});
		}

		/// <summary>
		/// Adds a transition.
		/// If noTransition is set to true, the transition is not visible.
		/// If there is no current tab and no transition is running or queued, the transition is immediate.
		/// </summary>
		/// <param name="data">The new tab.</param>
		/// <param name="noTransition">True if the transtiion should be invisible, false otherwise.</param>
		public void addTransition(object data, bool noTransition)
		{
			// Selecting the tab that is already current only drops any queued tabs. Comparison uses
			// Equals, so the tab data types must override it for value matching.
			if (currentTab == null || !currentTab.Equals(data))
			{
				// The first tab shown with nothing running or queued appears at once, without any
				// animation.
				if (noTransition || (currentTab == null && !this.transitionActive && commands.Count == 0))
				{
					immediateTransition(data);
				}
				else
				{
					// Queued entries are not deduplicated, so the same tab may be queued more than
					// once.
					commands.Enqueue(data);
				}
			}
			else
			{
				commands.Clear();
			}
		}

		/// <summary>
		/// Switches to the new tab immediately and cancels all running transitions.
		/// </summary>
		/// <param name="data">The new tab.</param>
		private void immediateTransition(object data)
		{
			// A running animation is finished off with 100 first, so its handlers always see a
			// finish before the next start.
			if (this.transitionActive)
			{
				transitionActive = false;

				if (onFinishTransition != null)
				{
					onFinishTransition(previousTab, currentTab, 100);
				}
			}

			// An immediate switch drops every queued tab.
			commands.Clear();

			previousTab = currentTab;
			currentTab = data;

			if (onStartTransition != null)
			{
				onStartTransition(previousTab, currentTab, 100);
			}

			if (onFinishTransition != null)
			{
				onFinishTransition(previousTab, currentTab, 100);
			}
		}

		/// <summary>
		/// Left empty so that visibility is driven only by the transition callbacks.
		/// </summary>
		protected override void SetPrefabVisible(object data, bool visible)
		{
		}

		/// <summary>
		/// Calculates the transition percent.
		/// </summary>
		/// <returns>The transition percent between 0 and 100</returns>
		/// <param name="duration">The current duration the transition is running.</param>
		/// <param name="desiredDuration">The total duration of the transition.</param>
		/// <param name="linear">If the function should be linear of  and the time = 0.5 => value = 0.5 is returned. Otherwise the function is cubic.</param>
		private float calculateTransitionPercent(float duration, float desiredDuration, bool linear)
		{
			// At or past the desired duration the result is always exactly 100, without applying
			// the easing curve.
			if (duration >= desiredDuration)
				return 100f;

			float t = duration / desiredDuration;

			if(!linear)
			{
				// Cubic ease-in-out: below the midpoint 4t³, above it (t-1)(2t-2)²+1, so the curve
				// is continuous at 0.5; for example t = 0.25 gives 0.0625 and t = 0.75 gives
				// 0.9375.
				t = t < 0.5f ? 4f * t * t * t : (t - 1f) * (2f * t - 2f) * (2f * t - 2f) + 1;
			}

			// Clamped to the range 0 to 100, so callbacks never receive a value outside it.
			return Mathf.Min (100f, Mathf.Max (0f, t * 100f));
		}

		/// <summary>
		/// Update is called every frame, if the MonoBehaviour is enabled.
		/// If a transition is actice it is calculated and the callbacks are triggered.
		/// </summary>
		protected virtual void Update()
		{
			if (transitionActive)
			{
				// Unscaled real time is used, so the animation runs on even when Time.timeScale is
				// zero.
				float duration = Time.realtimeSinceStartup-transitionStart;
				// The last frame calls onFinishTransition with 100 and never calls
				// onContinueTransition, so a continue handler may never see 100.
				if (duration >= transitionDuration)
				{
					transitionActive = false;

					if (onFinishTransition != null)
					{
						onFinishTransition(previousTab, currentTab, 100f);
					}
				}
				else if(onContinueTransition != null)
				{
					var percent = calculateTransitionPercent (duration, transitionDuration, linearTransition);

					onContinueTransition(previousTab, currentTab, percent);
				}
			}
			else if (commands.Count > 0)
			{
				// A queued tab only starts after the previous transition finishes, so rapid taps
				// play one after another rather than overlapping.
				previousTab = currentTab;
				currentTab = commands.Dequeue();

				if (onStartTransition != null)
				{
					// The start callback receives 0 here, but 100 on the immediate path.
					onStartTransition(previousTab, currentTab, 0);
				}

				transitionActive = true;
				transitionStart = Time.realtimeSinceStartup;
			}
		}
	}
}
