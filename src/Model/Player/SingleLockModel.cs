/*
 * Copies a lock's parameter and type from a server lock; Locked starts false.
 */
using Assets.Code.Model.Proto;
using Assets.Code.Model.Proto.Enums;
using System;

namespace Assets.Code.Model.Player
{
    public class SingleLockModel
    {
        public SingleLockModel(SingleLock lck)
        {
            Parameter = (int)lck.parameter;
            // The type maps by position: proto value 1 picks the first declared LockItemType.
            Type = (LockItemType)Enum.GetValues(typeof(LockItemType)).GetValue((int)lck.type - 1);
        }

        public LockItemType Type { get; set; }
        public int Parameter { get; set; }
        public bool Locked { get; set; }
    }
}
