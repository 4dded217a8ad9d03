using System;
using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;

namespace Assets.Code.View.Elements.Clans
{
	/// <summary>
	/// The tab buttons of the clan window, each able to show a notification.
	/// </summary>
	public class ClanWindowTabButtons : DynamicRadioButtons<TabButtonWithNotification, TabButtonWithNotificationInjector>
	{
		/// <summary>
		/// Calls action with each button and its data, in order.
		/// </summary>
		public void enumerateButtons<T>(Action<TabButtonWithNotification, T> action)
		{
			for (int i = 0; i < Buttons.Count; i++)
			{
				action(Buttons[i].Component, (T)Datas[i]);
			}
		}

		/// <summary>
		/// The button of the data; null when it has none.
		/// </summary>
		public TabButtonWithNotification getButton(object data)
		{
			int index = Datas.IndexOf(data);
			return index < 0 ? null : Buttons[index].Component;
		}

		/// <summary>
		/// Hides the object of each definition.
		/// </summary>
		public void HideTabs<T>(IEnumerable<DynamicRadioButtonDefinition<T>> definitions)
		{
			foreach (DynamicRadioButtonDefinition<T> definition in definitions)
			{
				if (definition.gameObject != null)
				{
					definition.gameObject.SetActive(false);
				}
			}
		}
	}
}
