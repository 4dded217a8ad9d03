using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Utils.StateSwitches
{
	/// <summary>
	/// Shows the objects of the current state and hides those of the other states. The parameters
	/// per state are edited in the inspector.
	/// </summary>
	public abstract class StateSwitch<TParameters, TState> : MonoBehaviour
		where TParameters : StateParameters<TState>
	{
		[SerializeField] private List<TParameters> parameters = new List<TParameters>();

		private TState current;
		private bool switched;

		/// <summary>
		/// The state shown when nothing has been switched yet.
		/// </summary>
		protected abstract TState DefaultState { get; }

		protected abstract bool AreStatesEquals(TState s1, TState s2);

		public TState Current
		{
			get
			{
				return switched ? current : DefaultState;
			}
		}

		/// <summary>
		/// Shows the default state unless a state was switched to before the object woke.
		/// </summary>
		protected virtual void Awake()
		{
			if (!switched)
			{
				SwitchImmediately(DefaultState);
			}
		}

		/// <summary>
		/// Does nothing when the switch is already in the state.
		/// </summary>
		public void Switch(TState state)
		{
			if (switched && AreStatesEquals(current, state))
			{
				return;
			}

			SwitchImmediately(state);
		}

		/// <summary>
		/// Applies the state now, even when the switch is already in it.
		/// </summary>
		public void SwitchImmediately(TState state)
		{
			current = state;
			switched = true;

			// The other states are hidden first, so an object listed in two states stays shown.
			foreach (var parameter in parameters)
			{
				if (!AreStatesEquals(parameter.State, state))
				{
					parameter.VisibleObjects.ForEach(o => o.SetActive(false));
				}
			}

			foreach (var parameter in parameters)
			{
				if (AreStatesEquals(parameter.State, state))
				{
					parameter.VisibleObjects.ForEach(o => o.SetActive(true));
				}
			}
		}
	}
}
