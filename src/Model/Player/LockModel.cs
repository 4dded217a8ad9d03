using System.Collections.Generic;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// The locks that keep an item (a lure, a fish) out of the player's reach. The server lists
    /// only items that have locks, so an item it does not list, given as null, is open.
    /// </summary>
    public class LockModel
    {
        public LockModel(Lock lck)
        {
            Locks = lck == null ? new List<SingleLockModel>() : lck.locks.ConvertAll(l => new SingleLockModel(l) {Locked = true});
        }

        public List<SingleLockModel> Locks { get; }

        public bool Locked
        {
            get { return Locks.Count > 0; }
        }
    }
}
