using System;
using System.Collections.Generic;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Content.FishCollection;
using Assets.Code.Model.Player;
using Assets.Code.View.TabbedPanels;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows.PlayerProfileTabs.Fisheries
{
	/// <summary>
	/// The fish collections tab: the active fishery's name and a row for each of its collections; a
	/// tap on a row asks to claim that collection's rewards. The active fishery is the first one
	/// until another is set.
	/// </summary>
	public class FishCollectionPanel : SimpleTabbedWindowPanel<List<FisheryModel>>
	{
		public event Action<FisheryModel, string> claimRewards;

		[SerializeField] private LockitTextContent fisheryName;
		[SerializeField] private LockitTextContent collectionRowPrefab;
		[SerializeField] private Transform rowsParent;

		private FisheryModel activeFishery;
		private readonly Dictionary<string, LockitTextContent> rows = new Dictionary<string, LockitTextContent>();

		protected override void SetupPanel(List<FisheryModel> fisheries)
		{
			if (!fisheries.Contains(activeFishery))
			{
				activeFishery = fisheries.Count > 0 ? fisheries[0] : null;
			}
			ShowActiveFishery();
		}

		public void SetActiveFishery(FisheryModel fishery)
		{
			activeFishery = fishery;
			ShowActiveFishery();
		}

		/// <summary>
		/// The claimed collection's row turns to its claimed state.
		/// </summary>
		public void ShowClaimRewardsAnimation(string collectionId)
		{
			LockitTextContent row;
			if (rows.TryGetValue(collectionId, out row))
			{
				row.GetComponent<ToggleStateSwitch>().Switch(true);
			}
		}

		private void ShowActiveFishery()
		{
			foreach (LockitTextContent row in rows.Values)
			{
				Destroy(row.gameObject);
			}
			rows.Clear();
			if (activeFishery == null)
			{
				return;
			}

			fisheryName.Text = activeFishery.TranslationId;
			FisheryModel fishery = activeFishery;
			foreach (FishCollectionContentModel collection in fishery.Content.Collections)
			{
				LockitTextContent row = Instantiate(collectionRowPrefab, rowsParent);
				row.gameObject.SetActive(true);
				row.Text = collection.TranslationId;
				string collectionId = collection.Id;
				row.gameObject.GetGestureHandlers().tap.Add(info =>
				{
					if (claimRewards != null)
					{
						claimRewards(fishery, collectionId);
					}
					return true;
				});
				rows[collectionId] = row;
			}
		}
	}
}
