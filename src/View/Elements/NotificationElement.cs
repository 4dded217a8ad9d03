using System;
using System.Linq;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A badge with the sum of its notifications' amounts, shown no higher than MaxValue; it hides
	/// while the sum is zero and follows each notification's updates.
	/// </summary>
	public class NotificationElement : MonoBehaviour, ISetupable<AmountNotification>
	{
		[SerializeField] private TextContent amountText;
		[SerializeField] private ElementVisibilityStateSwitch badgeVisibility;

		private AmountNotification[] notifications = new AmountNotification[0];

		public int MaxValue { get; set; } = int.MaxValue;

		public void Setup(AmountNotification notification)
		{
			SetNotifications(new[] { notification });
		}

		/// <summary>
		/// Adds to the notifications shown.
		/// </summary>
		public void AddNotifications(params AmountNotification[] added)
		{
			SetNotifications(notifications.Concat(added).ToArray());
		}

		public void ClearNotifications()
		{
			SetNotifications(new AmountNotification[0]);
		}

		public void SetNotifications(AmountNotification[] notifications)
		{
			Unsubscribe();
			this.notifications = notifications;
			foreach (var notification in notifications)
				notification.update += Refresh;
			Refresh();
		}

		private void OnDestroy()
		{
			Unsubscribe();
		}

		private void Unsubscribe()
		{
			foreach (var notification in notifications)
				notification.update -= Refresh;
		}

		private void Refresh()
		{
			int amount = notifications.Sum(n => n.Amount);
			badgeVisibility.Visible = amount > 0;
			amountText.Text = Math.Min(amount, MaxValue).ToString();
		}
	}
}
