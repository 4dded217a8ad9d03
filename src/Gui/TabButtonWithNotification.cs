using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// A tab button that also shows a notification.
	/// </summary>
	public class TabButtonWithNotification : Button
	{
		[SerializeField] private NotificationElementInjector notification;

		public NotificationElement Notification
		{
			get { return notification.Component; }
		}
	}
}
