using System.Collections.Generic;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Profile
{
	/// <summary>
	/// The player's progress: a slot for each fishery; none without fisheries.
	/// </summary>
	public class ProgressPanel : MonoBehaviour, ISetupable<List<FisheryModel>>
	{
		[SerializeField] private ProfileProgressSlotElement slotPrefab;
		[SerializeField] private Transform slotsParent;

		private readonly List<ProfileProgressSlotElement> slots = new List<ProfileProgressSlotElement>();

		public void Setup(List<FisheryModel> fisheries)
		{
			// Old slots are destroyed before the null check, so a null list leaves the panel
			// empty.
			slots.ForEach(slot => Destroy(slot.gameObject));
			slots.Clear();
			if (fisheries == null)
			{
				return;
			}

			foreach (FisheryModel fishery in fisheries)
			{
				ProfileProgressSlotElement slot = Instantiate(slotPrefab, slotsParent);
				// Set active explicitly, since an instance takes the prefab's active state.
				slot.gameObject.SetActive(true);
				slot.Setup(fishery);
				slots.Add(slot);
			}
		}
	}
}
