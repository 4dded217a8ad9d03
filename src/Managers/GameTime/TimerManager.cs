using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Managers.GameTime
{
	/// <summary>
	/// Runs tasks once their time has passed, counted in game time (slowed or stopped with Time.timeScale) or in
	/// unscaled time. A task runs in an Update, on the first frame its time has run out.
	/// </summary>
	public class TimerManager : AbstractGameManager
	{
		private class Task
		{
			public Action action;
			public float secondsLeft;
			public bool useUnscaledDeltaTime;
		}

		private readonly List<Task> tasks = new List<Task>();

		public void AddTask(Action action, float seconds, bool useUnscaledDeltaTime)
		{
			tasks.Add(new Task { action = action, secondsLeft = seconds, useUnscaledDeltaTime = useUnscaledDeltaTime });
		}

		private void Update()
		{
			// A task may add others while it runs; those are counted from the next frame.
			List<Task> due = new List<Task>();
			foreach (Task task in tasks)
			{
				task.secondsLeft -= task.useUnscaledDeltaTime ? Time.unscaledDeltaTime : Time.deltaTime;
				if (task.secondsLeft <= 0f)
				{
					due.Add(task);
				}
			}
			foreach (Task task in due)
			{
				tasks.Remove(task);
				task.action();
			}
		}
	}
}
