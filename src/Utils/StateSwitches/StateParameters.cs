using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Utils.StateSwitches
{
	/// <summary>
	/// One state of a state switch and the objects that are shown while the switch is in it.
	/// </summary>
	[Serializable]
	public abstract class StateParameters<TState>
	{
		[SerializeField] private TState state;
		[SerializeField] private List<GameObject> visibleObjects = new List<GameObject>();

		public TState State
		{
			get
			{
				return state;
			}
		}

		public List<GameObject> VisibleObjects
		{
			get
			{
				return visibleObjects;
			}
		}
	}
}
