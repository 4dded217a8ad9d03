using System;

namespace Dallato.Options
{
    /// <summary>
    /// A concrete subclass of Option for Anchor, so the field can be serialized.
    /// </summary>
    [Serializable]
    public class AnchorOption : Option<Anchor>
    {
    }
}
