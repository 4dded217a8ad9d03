using System;
using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// Space kept free around an entry of a virtual group, or around the entries of a layout, on
    /// each side.
    /// </summary>
    [Serializable]
    public class VirtualPadding
    {
        /// <summary>
        /// The sides are private but serialized, so inspector values persist; code reaches them
        /// only through the indexer.
        /// </summary>
        [SerializeField]
        private float top;
        [SerializeField]
        private float bottom;
        [SerializeField]
        private float left;
        [SerializeField]
        private float right;

        public float this[Padding side]
        {
            get
            {
                // Any side other than TOP, BOTTOM or LEFT reads right, including values outside
                // the Padding members.
                switch (side)
                {
                    case Padding.TOP:
                        return top;
                    case Padding.BOTTOM:
                        return bottom;
                    case Padding.LEFT:
                        return left;
                    default:
                        return right;
                }
            }
            set
            {
                // As in the getter, any side not matched explicitly writes right, so an undefined
                // Padding value overwrites right.
                switch (side)
                {
                    case Padding.TOP:
                        top = value;
                        break;
                    case Padding.BOTTOM:
                        bottom = value;
                        break;
                    case Padding.LEFT:
                        left = value;
                        break;
                    default:
                        right = value;
                        break;
                }
            }
        }
    }
}
