/*
 * Lets the player pick rods to feed into evolving another rod. Setup shows the target rod's
 * current and next level stats, a scrolling list of rods to choose from and a fixed row of slots
 * for the rods already picked. The evolve button is enabled only when the picked count equals the
 * required count. Clicks on list rows, filled slots and the evolve button become events, with the
 * rod model passed along where there is one.
 */
using System;
using UnityEngine;
using Dallato;
using Assets.Code.Model.Player;
using System.Collections.Generic;
using Assets.Code.View.Elements.Gear;
using Assets.Code.View.Elements;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Item.Gear;
using Assets.Code.Utils;
using Assets.Code.Gui.StateSwitches;

namespace Assets.Code.View.Windows
{
	public class GearEvolveWindow : Gui.Window, Dallato.ISetupable<GearEvolveWindow.Model>
	{
	    /// <summary>
	    /// This is the input to Setup. ResourceRods are the rods already picked, and
	    /// RequiredRodsToEvolve is how many must be picked.
	    /// </summary>
	    public class Model
	    {
	        public RodModel RodToEvolve;
	        public List<RodModel> RodsToChoose;
	        public List<RodModel> ResourceRods;
	        public int RequiredRodsToEvolve;
	        public RodSlotElement RodSlotElementPrefab;
	    }

	    [SerializeField]
	    private LockitButtonInjector evolveButton;
	    [SerializeField]
	    private VirtualElementGroup rodsVirtualGroup;
	    [SerializeField]
	    private PackLayout rodEvolveSlotsPackLayout;
	    [SerializeField]
	    private GearEvolveRodThumbnail[] rodEvolveSlots;
	    [SerializeField]
	    private TextContent rodToEvolveName;
	    [SerializeField]
	    private RodPanel currentLevelRodPanel;
	    [SerializeField]
	    private RodPanel nextLevelRodPanel;
	    [SerializeField]
	    private ToggleStateSwitch noRodsToUseStateSwitch;
	    [SerializeField]
	    private TextContent noRodsToUseText;
        [SerializeField]
        private TextContent[] requiredLevelText;

        public event Action evolveButtonClicked;
	    public event Action<RodModel> rodToChooseClicked;
	    public event Action<RodModel> resourceRodClicked;

	    protected override void Awake()
	    {
	        base.Awake();
	        evolveButton.clicked += OnEvolveButtonClicked;
	        // The slots are fixed in the scene, so their handlers are attached once here rather
	        // than on every Setup.
	        foreach (var rodEvolveSlot in rodEvolveSlots)
	        {
	            rodEvolveSlot.clicked += OnRodEvolveSlotClicked;
	        }
	    }

	    public void Setup(Model model)
	    {
	        SetupRodToEvolve(model.RodToEvolve);
	        SetupRodsToChoose(model.RodSlotElementPrefab, model.RodsToChoose);
	        SetupResourceRods(model.ResourceRods, model.RequiredRodsToEvolve);
	        // The button text shows progress; for example, 2 picked of 3 gives " 2/3". The button
	        // is enabled only at exactly 3 of 3.
	        evolveButton.Component.SetExtraText(" " + model.ResourceRods.Count + "/" + model.RequiredRodsToEvolve);
	        evolveButton.Component.SetEnabled(model.ResourceRods.Count == model.RequiredRodsToEvolve);
	        // The {rod_lvl} placeholder in the localised message is replaced with the target rod's
	        // level.
	        noRodsToUseText.Text = Lockit.GetLockit("noRodsToUse").Replace("{rod_lvl}", model.RodToEvolve.Level.ToString());
            requiredLevelText.ForEach(t => t.Text = model.RodToEvolve.Level.ToString());
	    }

	    private void SetupRodToEvolve(RodModel rod)
	    {
	        rodToEvolveName.Text = rod.TranslationId;
	        currentLevelRodPanel.SetupWithLevel(rod.CurrentLevel);
	        nextLevelRodPanel.SetupWithLevel(rod.NextLevel);
	        // The next-level panel compares itself with the current-level panel to highlight its
	        // better values.
	        nextLevelRodPanel.HighlightBetterProperties(currentLevelRodPanel);
	    }

	    private void SetupRodsToChoose(RodSlotElement rodSlotElementPrefab, List<RodModel> rodsToChoose)
	    {
	        // Clearing first stops rows from an earlier Setup from staying in the list.
	        rodsVirtualGroup.Clear();

	        rodsVirtualGroup.AddWithSetupable<RodSlotElement, RodModel>(rodSlotElementPrefab, rodsToChoose, (m, e) =>
	        {
	            e.OnCreated.Add((_g, _e, _go) =>
	            {
	                _go.GetComponent<RodSlotElement>().clicked += OnRodToChooseClicked;
	            });
	            // Each row's size is taken from GetSize on an instance of its RodSlotElement.
	            e.GetSizeAlgorithm = rodsVirtualGroup.GetSizeFromInstance(go => go.GetComponent<RodSlotElement>().GetSize());
	        });

	        rodsVirtualGroup.NotifyElementListChanged();

	        // An empty choice list switches the view to the no-rods state.
	        noRodsToUseStateSwitch.Switch(rodsToChoose.Count == 0);
	    }

	    private void SetupResourceRods(List<RodModel> resourceRods, int requiredRodsToEvolve)
	    {
	        // Slot i shows picked rod i if there is one, shows an empty slot while i is below the
	        // required count, and is hidden otherwise. For example, 5 slots, 1 picked and 3
	        // required give: rod, empty, empty, hidden, hidden.
	        for (int i = 0; i < rodEvolveSlots.Length; i++)
	        {
	            rodEvolveSlots[i].gameObject.SetActive(true);
	            if (i < resourceRods.Count)
	            {
	                rodEvolveSlots[i].Setup(resourceRods[i]);
	            }
	            else if (i < requiredRodsToEvolve)
	            {
	                rodEvolveSlots[i].Setup(null);
	            }
	            else
	            {
	                rodEvolveSlots[i].gameObject.SetActive(false);
	            }
	        }
	        // The layout is rebuilt after slots are shown or hidden so that the visible ones are
	        // packed together.
	        rodEvolveSlotsPackLayout.Revalidate();
	    }

	    private void OnEvolveButtonClicked()
	    {
	        if (evolveButtonClicked != null)
	        {
	            evolveButtonClicked();
	        }
	    }

	    private void OnRodToChooseClicked(RodSlotElement rod)
	    {
	        if (rodToChooseClicked != null)
	        {
	            rodToChooseClicked(rod.Model);
	        }
	    }

	    private void OnRodEvolveSlotClicked(GearEvolveRodThumbnail rod)
	    {
	        // Empty slots were set up with a null model, so clicks on them raise nothing.
	        if (rod.Model != null && resourceRodClicked != null)
	        {
	            resourceRodClicked(rod.Model);
	        }
	    }
	}
}
