using System;
using System.Collections.Generic;
using Assets.Code.Gui;
using UnityEngine;

namespace Assets.Code.View.Elements.Events
{
	/// <summary>
	/// The tabs an event's window may show, each a button definition of its prefab.
	/// </summary>
	public class EventWindowTabDefinitionElement : MonoBehaviour
	{
		[SerializeField] private List<TabDefinition> tabs = new List<TabDefinition>();

		public IEnumerable<TabDefinition> Tabs
		{
			get { return tabs; }
		}

		[Serializable]
		public class TabDefinition : DynamicRadioButtonDefinition<EventWindowTabType>
		{
		}
	}
}
