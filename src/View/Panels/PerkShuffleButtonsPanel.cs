using System.Linq;
using Assets.Code.Model.Content.Item.ExtendedGear;
using Assets.Code.Model.Player;
using Assets.Code.View.Elements.Perk;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Panels
{
	/// <summary>
	/// A shuffle button for each shuffle the slot's gear offers; while locked, as during a draw, the buttons ask
	/// for nothing.
	/// </summary>
	public class PerkShuffleButtonsPanel : MonoBehaviour
	{
		public OrderedDelegate<ExtendedGearShuffleContentModel> shuffle = new OrderedDelegate<ExtendedGearShuffleContentModel>();

		[SerializeField] private VirtualElementGroup buttonsVirtualGroup;
		[SerializeField] private PerkShufflePanel buttonPrefab;

		private bool locked;

		public void Setup(ExtendedGearPerkSlotModel slot)
		{
			// Read once, so every button is told whether the slot has no perk yet.
			bool isEmpty = !slot.PerkModel.HasPerk;
			buttonsVirtualGroup.Clear();
			buttonsVirtualGroup.AddWithSetupable<PerkShufflePanel, PerkShufflePanel.SetupModel>(buttonPrefab,
				slot.ContentItem.ExtendedGear.PerksShuffle.Shuffles.Select(s => new PerkShufflePanel.SetupModel(s, isEmpty)),
				(m, e) =>
				{
					// Button clicks go through OnShuffle, where the lock is checked, rather than
					// straight to shuffle.
					e.OnCreated.Add((_g, _e, go) => go.GetComponent<PerkShufflePanel>().shuffle += OnShuffle);
				});
			buttonsVirtualGroup.NotifyElementListChanged();
		}

		public void Lock()
		{
			locked = true;
		}

		public void Unlock()
		{
			locked = false;
		}

		private void OnShuffle(ExtendedGearShuffleContentModel shuffleModel)
		{
			// A click while locked is dropped, not kept for Unlock.
			if (!locked)
			{
				shuffle.Invoke(shuffleModel);
			}
		}
	}
}
