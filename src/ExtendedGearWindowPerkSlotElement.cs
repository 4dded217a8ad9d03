using System;
using Assets.Code.Gui;
using Assets.Code.Model.Player;
using Assets.Code.View.Elements;
using UnityEngine;

/// <summary>
/// A perk slot in the gear window; its shuffle button asks for the slot's perk shuffle unless the slot is locked.
/// </summary>
public class ExtendedGearWindowPerkSlotElement : SetupableElement<ExtendedGearPerkSlotModel>
{
    [SerializeField]
    private ButtonInjector shuffleButton;

    private bool isLocked;

    public event Action<ExtendedGearPerkSlotModel> openPerkShuffleWindow;

    private void Awake()
    {
        if (shuffleButton != null)
        {
            shuffleButton.clicked += OnShuffleClicked;
        }
    }

    public void SetLocked(bool isLocked)
    {
        this.isLocked = isLocked;
    }

    private void OnShuffleClicked()
    {
        if (!isLocked && openPerkShuffleWindow != null)
        {
            openPerkShuffleWindow(model);
        }
    }
}
