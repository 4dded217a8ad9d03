/*
 * Shows the player's rods sorted into one tab per rod level, plus a detail panel for the selected
 * rod. SetupPanel stores the model, updates the detail panel, refreshes the tab counts and
 * visibility, then selects the tab for SelectedTabLevel and lists that level's rods with the
 * equipped one first. User input is only reported outward: a tab click raises tabLevelSelected
 * with a 1-based level, a scroll selection raises rodSelected, and the detail panel's info request
 * is passed on through showInfo. The caller is expected to call Setup again with an updated model.
 * SetupAsLocked shows the locked view instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Content;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using Assets.Code.View.TabbedPanels;
using Dallato;
using Dallato.Scrolls;
using UnityEngine;

namespace Assets.Code.View.Elements.Gear
{
	public class GearRodsPanel : SimpleTabbedWindowPanel<GearRodsPanel.Model>
	{
		public class Model
		{
			public ICollection<RodModel> Rods;
			public RodModel EquippedRod;
			public RodModel SelectedRod;
			/// <summary>
			/// 1-based level; ChooseTab indexes rodsTabs with SelectedTabLevel - 1, so the value
			/// must lie between 1 and the number of tabs.
			/// </summary>
			public int SelectedTabLevel;
			/// <summary>
			/// When true, the detail panel is set up without animation and the rod list scrolls
			/// back to its start.
			/// </summary>
			public bool TabLevelChanged;
		}

		private Model model;
		[SerializeField] private RodPanelTabElement[] rodsTabs;
		[SerializeField] private RodSlotElement rodSlotSinglePropertyPrefab;
		[SerializeField] private RodSlotElement rodSlotMorePropertiesPrefab;

		[SerializeField] private VirtualElementScrollSelection rodsSelection;
		[SerializeField] private ToggleStateSwitch noRodsToShowStateSwitch;
		[SerializeField] private RodPanelInjector rodPanel;
		[SerializeField] private ToggleStateSwitch areRodsLockedStateSwitch;
		[SerializeField] private ToggleStateSwitch rodsLockedByLevelStateSwitch;
		[SerializeField] private RodInfoElementInjector lockedRodElement;

		public event Action<RodModel> rodSelected; 
		public event Action<int> tabLevelSelected;

		public OrderedDelegate<RodModel> showInfo = new OrderedDelegate<RodModel>();

		private void Awake()
		{
			for (int i = 0; i < rodsTabs.Length; ++i)
			{
				rodsTabs[i].clicked += OnTabClicked;
			}
			rodsSelection.OnElementSelected += OnElementSelected;
			rodPanel.Component.showInfo += showInfo.Invoke;
		}

		protected override void SetupPanel(Model model)
		{
			this.model = model;
			SetupRodPanel(model.TabLevelChanged);
			SetupTabs(model.Rods);
			ChooseTab(model.SelectedTabLevel - 1, model.TabLevelChanged);
			// Leaves any locked view that SetupAsLocked may have switched on.
			areRodsLockedStateSwitch.Switch(false);
		}

		public void SetupAsLocked(bool areLockedByLevel, FisheryContentModel fishery)
		{
			areRodsLockedStateSwitch.Switch(true);
			rodsLockedByLevelStateSwitch.Switch(areLockedByLevel);
			lockedRodElement.Component.SetupWithFishery(fishery);
		}

		private void SetupTabs(ICollection<RodModel> rods)
		{
			for (int i = 0; i < rodsTabs.Length; ++i)
			{
				int rodLevel = i + 1;
				// The lazy query runs again for each Count; tab i counts rods of level i + 1, so
				// tab 0 shows the level-1 rods.
				var rodsWithLevel = rods.Where(rod => rod.Level == rodLevel);
				int newRodsCount = rodsWithLevel.Where(rod => rod.IsNew).Count();
				rodsTabs[i].SetRodsAmount(rodsWithLevel.Count());
				rodsTabs[i].SetNewRodsAmount(newRodsCount);
			}

			// LINQ Max throws on an empty collection, so Rods must not be empty. Tabs at index
			// maxRodLevel or above are hidden; for example, a max of 2 shows only tabs 0 and 1.
			int maxRodLevel = rods.Max(rod => rod.CurrentLevel.MaxValue);
			for (int i = 0; i < rodsTabs.Length; ++i)
			{
				rodsTabs[i].gameObject.SetActive(i < maxRodLevel);
			}
		}

		private void SetupRodPanel(bool forceSetup)
		{
			RodModel rod = model.SelectedRod;
			// Matched by InstanceId so a fresh model of the equipped rod still counts as equipped.
			bool equipped = rod == model.EquippedRod || (rod != null && model.EquippedRod != null && rod.InstanceId == model.EquippedRod.InstanceId);

			// A forced setup applies immediately; otherwise the switch animation plays only when
			// the rod or its equipped state differs from what the panel already shows.
			if (forceSetup)
			{
				rodPanel.Component.Setup(rod);
			}
			else if (rodPanel.Component.Model != rod || equipped != rodPanel.Component.IsEquippedRod)
			{
				rodPanel.Component.SetupWithAnimation(rod);
			}
			// When not forced, this only records the flag; RodPanel applies it when the switch
			// animation ends.
			rodPanel.Component.SwitchAppearance(equipped, forceSetup);
		}

		private void OnTabClicked(RodPanelTabElement tabElement)
		{
			int tabIdx = Array.IndexOf(rodsTabs, tabElement);
			// Only reports the 1-based level; the tab changes only when the caller sets the panel
			// up again.
			if (tabLevelSelected != null)
				tabLevelSelected(tabIdx + 1);
		}

		private void ChooseTab(int tabIdx, bool scrollRodsUp)
		{
			SetupRodSlotElementsWithLevel(tabIdx + 1, scrollRodsUp);
			foreach (RodPanelTabElement tab in rodsTabs)
			{
				tab.SetActiveState(false);
			}
			rodsTabs[tabIdx].SetActiveState(true);
		}

		private void SetupRodSlotElementsWithLevel(int level, bool goToInitialPosition)
		{
			var availableModels = model.Rods.Where(r => r.Level == level).ToList();
			// EquippedRod is dereferenced here, so it must be non-null. FindIndex returns -1 when
			// the equipped rod is not at this level, and the order then stays as it is.
			int indexWithSameInstanceId = availableModels.FindIndex(r => r.InstanceId == model.EquippedRod.InstanceId);

			if (indexWithSameInstanceId > 0) // Do not change the order if the equipped rod is already the first rod
			{
				// Move the rod with the same InstanceId we are equipping to the beginning of the list
				RodModel rotInitial = availableModels[indexWithSameInstanceId];
				availableModels.RemoveAt(indexWithSameInstanceId);
				availableModels.Insert(0, rotInitial);
			}

			// For each list element, the creation hook routes slot clicks into the scroll
			// selection and hides the thumbnail star. The setup hook marks the equipped and
			// selected rods by InstanceId. Element size is measured from the instantiated slot.
			rodsSelection.Setup(GetRodSlotPrefabForLevel(level), availableModels, (rod, element) =>
			{
				element.OnCreated.Add((group, _element, go) =>
				{
					go.GetComponent<RodSlotElement>().clicked += (elem) => rodsSelection.NotifyClicked(elem.gameObject);
					go.GetComponent<RodSlotElement>().HideRodThumbnailStar();
				});

				element.OnSetup.Add(SetupOrder.Last, (group, _element, go) =>
				{
					RodSlotElement rodSlotElement = go.GetComponent<RodSlotElement>();

					// Starred rod indicator
					bool isEquippedRod = rodSlotElement.Model.InstanceId == model.EquippedRod.InstanceId;
					rodSlotElement.SetEquipStatus(isEquippedRod);

					// Selected rod indicator
					bool isSelectedRod = rodSlotElement.Model.InstanceId == model.SelectedRod.InstanceId;
					rodSlotElement.SetSelectStatus(isSelectedRod);
				});
				
				element.GetSizeAlgorithm = rodsSelection.VirtualGroup.GetSizeFromInstance(go => go.GetComponent<RodSlotElement>().GetSize());
			}, null, goToInitialPosition);

			// Shows the empty-state view when no rod has this level.
			noRodsToShowStateSwitch.Switch(availableModels.Count == 0);
		}

		public RodSlotElement GetRodSlotPrefabForLevel(int level)
		{
			// Level-1 rods use the single-property slot prefab; all other levels use the prefab
			// with more properties.
			if (level == 1)
			{
				return rodSlotSinglePropertyPrefab;
			}
			else
			{
				return rodSlotMorePropertiesPrefab;
			}
		}

		private void OnElementSelected(VirtualElementScrollSelection scroll, VirtualElement element, GameObject go)
		{
			RodSlotElement rodSlotElement = go.GetComponent<RodSlotElement>();
			if (rodSelected != null)
				rodSelected(rodSlotElement.Model);
		}
	}
}
