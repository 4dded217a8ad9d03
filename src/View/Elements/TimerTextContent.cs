using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A text counting down to a timestamp (seconds on Timer.TimeFromStart's clock): "hh:mm:ss",
	/// with the days before it ("2d 03:04:05") from a day on, and "00:00:00" once the time is up.
	/// A started second counts as a whole one.
	/// </summary>
	public class TimerTextContent : TextContent
	{
		private float timestamp;

		public float Timestamp
		{
			get { return timestamp; }
			set
			{
				timestamp = value;
				UpdateText();
			}
		}

		private void Update()
		{
			UpdateText();
		}

		private void UpdateText()
		{
			int seconds = Mathf.CeilToInt(Mathf.Max(0f, timestamp - Timer.TimeFromStart));
			int days = seconds / 86400;
			string time = string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600 % 24, seconds / 60 % 60, seconds % 60);
			string text = days > 0 ? days + "d " + time : time;
			if (Text != text)
				Text = text;
		}
	}
}
