using System;
using System.Collections.Generic;
using Assets.Code.Model.Equipement;
using Assets.Code.View.Elements;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Panels
{
	/// <summary>
	/// The perks of a draw that gave more than one, to pick one from: a tap on a perk reports it with its place.
	/// </summary>
	public class SelectMultiplePerkPanel : MonoBehaviour
	{
		[SerializeField] private VirtualElementGroup perksVirtualGroup;
		[SerializeField] private ExtendedGearPerkSlotElement perkPrefab;

		public event Action<ShuffledPerkModel, Vector3> perkSelected;

		public void Setup(IList<ShuffledPerkModel> perks)
		{
			perksVirtualGroup.Clear();
			perksVirtualGroup.AddWithSetupable<ExtendedGearPerkSlotElement, BasePerkModel>(perkPrefab, perks, (m, e) =>
			{
				// The tap is bound once, when the object is made; it reports the perk the object shows then.
				e.OnCreated.Add((_g, _e, go) => go.GetGestureHandlers().tap.Add(tap => OnPerkTapped(go)));
			});
			perksVirtualGroup.NotifyElementListChanged();
		}

		private bool OnPerkTapped(GameObject perk)
		{
			if (perkSelected != null)
			{
				perkSelected((ShuffledPerkModel)perk.GetComponent<ExtendedGearPerkSlotElement>().Model, perk.transform.position);
			}
			return true;
		}
	}
}
