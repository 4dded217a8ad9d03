using System;
using System.Collections.Generic;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The splash screen covers the game while it loads; loading is complete when it is removed.
	/// </summary>
	public class SplashScreenManager : AbstractGameManager
	{
		private List<Action> onLoadingComplete = new List<Action>();

		public bool IsLoadingComplete
		{
			get { return onLoadingComplete == null; }
		}

		/// <summary>
		/// Runs the action when loading completes, or at once when it has.
		/// </summary>
		public void RegisterOnLoadingComplete(Action action)
		{
			if (IsLoadingComplete)
			{
				action();
			}
			else
			{
				onLoadingComplete.Add(action);
			}
		}

		public void RemoveSplashScreen()
		{
			if (IsLoadingComplete)
			{
				return;
			}

			List<Action> actions = onLoadingComplete;
			onLoadingComplete = null;
			actions.ForEach(action => action());
		}
	}
}
