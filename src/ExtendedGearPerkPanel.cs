/*
 * Lists the gear model's perk slots in a virtual element group and shows the total slot count and
 * the count of full slots. Each slot's shuffle request is passed on through openPerkShuffleWindow,
 * and one lock flag is shared by all slots.
 */
using Assets.Code.Model.Player;
using Dallato;
using System;
using UnityEngine;
using Assets.Code.Utils;
using System.Linq;

public class ExtendedGearPerkPanel : UpdatableElement<ExtendedGearModel>
{
    [SerializeField]
    private VirtualElementGroup virtualGroup;
    [SerializeField]
    private ExtendedGearWindowPerkSlotElement elementPrefab;
    [SerializeField]
    private TextContent allPerksCount;
    [SerializeField]
    private TextContent fullPerksCount;

    /// <summary>
    /// The flag is kept so that slot elements set up later receive the current lock through the
    /// OnSetup hook, not only those that exist when SetLocked is called.
    /// </summary>
    private bool elementsLocked;

    public event Action<ExtendedGearPerkSlotModel> openPerkShuffleWindow;

    private void OnOpenPerkShuffleWindowClicked(ExtendedGearPerkSlotModel model)
    {
        if (openPerkShuffleWindow != null)
        {
            openPerkShuffleWindow(model);
        }
    }

    public void SetLocked(bool isLocked)
    {
        elementsLocked = isLocked;
        // Only elements already created are updated here; any created later read elementsLocked in
        // their OnSetup hook.
        this.virtualGroup.CreatedElements
                           .Select(e => this.virtualGroup.GetGameObject(e))
                           .ToList()
                           .ForEach(e => e.GetComponent<ExtendedGearWindowPerkSlotElement>().SetLocked(elementsLocked));
    }


    protected override void OnModelUpdated()
    {                                      
        // The list is cleared first, so a model update replaces the slot elements instead of
        // appending to them.
        this.virtualGroup.elements.Clear();
        this.virtualGroup.AddWithSetupable<ExtendedGearWindowPerkSlotElement, ExtendedGearPerkSlotModel>(
            this.elementPrefab,
            this.model.PerkSlots,
            (m, e) =>
            {
                // The shuffle handler is attached once, when a slot's object is created, while the
                // lock state below is applied again at every setup.
                e.OnCreated.Add((_g, _e, _go) => _go.GetComponent<ExtendedGearWindowPerkSlotElement>().openPerkShuffleWindow += OnOpenPerkShuffleWindowClicked);
                e.OnSetup.Add((_g, _e, _go) => _go.GetComponent<ExtendedGearWindowPerkSlotElement>().SetLocked(elementsLocked));
            }
         );

        this.virtualGroup.NotifyElementListChanged();

        allPerksCount.Text = this.model.PerkSlots.Count.ToString();
        // For example, 5 slots of which 2 are FULL show "5" for all and "2" for full.
        fullPerksCount.Text = this.model.PerkSlots.Count(p => p.State == ExtendedGearPerkSlotState.FULL).ToString();
    }
}
