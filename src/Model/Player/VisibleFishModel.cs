/*
 * Keeps one visibility tracker per fish that has a lure in the backpack, keyed by fish id. Caught
 * fish ids mark trackers as caught, and activation info gives each tracker a new lock that decides
 * whether it is active. Lookups index the dictionary directly, so an unknown fish id throws.
 */
using Assets.Code.Model.Proto;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Code.Model.Player
{
    public class VisibleFishModel
    {

        private Dictionary<string, SingleFishVisibilityModel> visibilities;

        public VisibleFishModel(BackpackModel backpackModel)
        {
            visibilities = backpackModel.Lures
                .Where(lure => lure.Fish != null)
                .ToDictionary(
                    lure => lure.Fish.Id,
                    lure => new SingleFishVisibilityModel(lure));
        }

        public bool IsFishVisible(string fishId)
        {
            return visibilities[fishId].IsVisible;
        }

        public bool IsFishActive(string fishId)
        {
            return visibilities[fishId].IsActive;
        }

        public void Update(HashSet<string> catchedFish)
        {
            foreach (var fish in catchedFish)
            {
                visibilities[fish].SetCaught();
            }
        }

        internal void Update(ActivationElementCollectionInfo activationFish)
        {
            foreach (var item in visibilities)
            {
                // Find returns null when no activation entry has this fish id.
                item.Value.FishLock = new LockModel(activationFish.elements.Find((Lock fishLock) => fishLock.id == item.Key));
            }
        }
    }
}
