using System;
using System.Collections.Generic;
using Assets.Code.Managers.Analytics;
using UnityEngine;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The analytics service: a plain stand-in that writes the events to the log and knows of no link the game was opened through.
	/// </summary>
	public class AnalyticsManager : AbstractGameManager
	{
		public void GetAppLinkData(Action<ICollection<AppLinkDataModel>> onAvailable)
		{
			onAvailable(new List<AppLinkDataModel>());
		}

		public void LogStartingEvent(StartingEvent startingEvent)
		{
			Debug.Log("[Analytics] starting event " + startingEvent + " at " + Game.TimeSinceCreation.ToString("0.000") + " s");
		}

		public void LogSimpleEvent(string eventName)
		{
			Debug.Log("[Analytics] event " + eventName);
		}

		public void LogOptionChange(string option, bool value)
		{
			Debug.Log("[Analytics] option " + option + " " + (value ? "on" : "off"));
		}
	}
}
