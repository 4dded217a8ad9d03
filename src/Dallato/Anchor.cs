using System;

namespace Dallato
{
    /// <summary>
    /// Where one edge of an anchored widget sits: at relative (0 = min edge, 1 = max edge) of the
    /// target widget, or of the parent when there is no target, plus offset.
    /// </summary>
    [Serializable]
    public struct Anchor
    {
        public Widget target;
        public float relative;
        public float offset;

        public bool IsEqual(ref Anchor other)
        {
            return target == other.target && relative == other.relative && offset == other.offset;
        }
    }
}
