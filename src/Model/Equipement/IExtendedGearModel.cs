using System;
using System.Collections.Generic;

namespace Assets.Code.Model.Equipement
{
    /// <summary>
    /// A gear as the player has it or as it is shown at a fishing spot.
    /// </summary>
    public interface IExtendedGearModel
    {
        event Action update;

        string Id { get; }

        bool IsPremium { get; }

        List<BasePerkModel> Perks { get; }

        bool RodsFullyUnlocked { get; }
    }
}
