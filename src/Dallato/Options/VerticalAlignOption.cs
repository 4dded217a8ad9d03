using System;

namespace Dallato.Options
{
    /// <summary>
    /// A concrete subclass of Option for VerticalAlign, so the field can be serialized.
    /// </summary>
    [Serializable]
    public class VerticalAlignOption : Option<TextContent.VerticalAlign>
    {
    }
}
