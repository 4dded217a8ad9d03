using System.Collections.Generic;
using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// Where a virtual element group puts its entries, when it is given a layout of its own.
    /// </summary>
    public abstract class VirtualElementLayout : MonoBehaviour
    {
        public abstract VirtualLayout CalculateLayout(List<VirtualElement> elements);
    }
}
