using System.Collections.Generic;

namespace Dallato
{
    /// <summary>
    /// Where a virtual element group puts its entries: a box for each, in the group's local space,
    /// and the box around them all.
    /// </summary>
    public class VirtualLayout
    {
        public class ElementData
        {
            public Volume localVolume;
        }

        public readonly Dictionary<VirtualElement, ElementData> elements = new Dictionary<VirtualElement, ElementData>();

        public Volume volume;
    }
}
