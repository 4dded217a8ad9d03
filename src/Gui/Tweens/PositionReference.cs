using System;
using UnityEngine;

namespace Assets.Code.Gui.Tweens
{
	/// <summary>
	/// A world position: the one set by code, else the position of the transform set in the
	/// inspector.
	/// </summary>
	[Serializable]
	public class PositionReference
	{
		[SerializeField]
		private Transform transform;

		private Vector3? value;

		public void SetValue(Vector3 value)
		{
			this.value = value;
		}

		public Vector3 GetValue()
		{
			return value ?? transform.position;
		}
	}
}
