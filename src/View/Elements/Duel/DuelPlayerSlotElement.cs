using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.View.Elements.Duel
{
	/// <summary>
	/// A side's slot on the duel summary: the objects that shake when a winner lands on it and the centre of its
	/// profile, both set on its prefab.
	/// </summary>
	public class DuelPlayerSlotElement : MonoBehaviour
	{
		[SerializeField] private List<GameObject> objectsToShake = new List<GameObject>();
		[SerializeField] private Transform profileCenter;

		public List<GameObject> ObjectsToShake
		{
			get { return objectsToShake; }
		}

		public Vector3 GetProfileCenterWorldPosition()
		{
			return profileCenter.position;
		}
	}
}
